/*
 * Adds a per-column lookup to the generic repository. The ColumnId filter runs in the database,
 * rows come back in the order the database returns them, and a column without options gives an
 * empty list.
 */
using Microsoft.EntityFrameworkCore;
using renmeria.DLL.Entities;

namespace renmeria.DLL.Repositories
{
    public interface ISelectOptionRepository : IRepository<SelectOption>
    {
        Task<List<SelectOption>> GetByColumnId(int columnId);
    }

    public class SelectOptionRepository : Repository<SelectOption>, ISelectOptionRepository
    {
        public SelectOptionRepository(BelvivanContractRequestContext context) : base(context)
        {
        }

        public Task<List<SelectOption>> GetByColumnId(int columnId) =>
            _context.SelectOptions.Where(o => o.ColumnId == columnId).ToListAsync();
    }
}
