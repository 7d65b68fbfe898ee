/*
 * Manages the options attached to columns. Options are loaded per column id, added through the
 * base Insert so the database assigns their long ids, and deleted by id. Conversions between
 * entity and API types use the shared mapper profile.
 */
using AutoMapper;
using renmeria.DLL.Entities;
using renmeria.DLL.Models.API;
using renmeria.DLL.Repositories;

namespace renmeria.BLL.Services
{
    public interface ISelectOptionServcie
    {
        Task<List<SelectOptionResponse>> GetByColumnId(int columnId);
        Task<long> Add(SelectOptionRequest request);
        Task Delete(long id);
    }

    public class SelectOptionServcie : Service<SelectOption, SelectOptionRequest, SelectOptionResponse, ISelectOptionRepository>, ISelectOptionServcie
    {
        public SelectOptionServcie(ISelectOptionRepository selectOptionRepository, IMapper mapper) : base(selectOptionRepository, mapper)
        {
        }

        /// <summary>
        /// ToListAsync yields an empty list when the column has no options, so the mapped result is
        /// also an empty list.
        /// </summary>
        public async Task<List<SelectOptionResponse>> GetByColumnId(int columnId) =>
            _mapper.Map<List<SelectOptionResponse>>(await _repository.GetByColumnId(columnId));

        /// <summary>
        /// The new id is read from the saved entity, so it only exists after SaveChanges has run in
        /// the repository.
        /// </summary>
        public async Task<long> Add(SelectOptionRequest request) => (await Insert(request)).Id;

        public Task Delete(long id) => _repository.Delete(id);
    }
}
