/*
 * Column table access using only the generic repository's operations, under its own interface so
 * it can be injected.
 */
using renmeria.DLL.Entities;

namespace renmeria.DLL.Repositories
{
    public interface IColumnRepository : IRepository<Column>
    {
    }

    public class ColumnRepository : Repository<Column>, IColumnRepository
    {
        public ColumnRepository(BelvivanContractRequestContext context) : base(context)
        {
        }
    }
}
