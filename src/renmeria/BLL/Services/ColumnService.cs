/*
 * Serves column definitions. Loading and updating come from the generic base service, and the
 * methods here sort by Order and narrow the list to select-type columns in memory once the whole
 * table has been loaded.
 */
using AutoMapper;
using renmeria.DLL.Entities;
using renmeria.DLL.Models.API;
using renmeria.DLL.Repositories;

namespace renmeria.BLL.Services
{
    public interface IColumnService
    {
        Task<List<ColumnResponse>> GetAllColumns();
        Task<List<ColumnResponse>> GetSelectColumns();
        /// <summary>
        /// The inherited Service.Update satisfies this member; ColumnService does not declare it.
        /// </summary>
        Task Update(ColumnRequest request);
    }

    public class ColumnService : Service<Column, ColumnRequest, ColumnResponse, IColumnRepository>, IColumnService
    {
        public ColumnService(IColumnRepository columnRepository, IMapper mapper) : base(columnRepository, mapper)
        {
        }

        /// <summary>
        /// GetAll has already loaded every row, so the sort runs in memory.
        /// </summary>
        public async Task<List<ColumnResponse>> GetAllColumns() => (await GetAll()).OrderBy(c => c.Order).ToList();

        /// <summary>
        /// This builds on GetAllColumns, so the result stays ordered by Order. Type is compared
        /// case-sensitively with the exact string "select".
        /// </summary>
        public async Task<List<ColumnResponse>> GetSelectColumns() =>
            (await GetAllColumns()).Where(c => c.Type == "select").ToList();
    }
}
