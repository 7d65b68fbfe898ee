/*
 * Role table access using only the generic repository's operations, under its own interface so it
 * can be injected.
 */
using renmeria.DLL.Entities;

namespace renmeria.DLL.Repositories
{
    public interface IRolesRepository : IRepository<Role>
    {
    }

    public class RolesRepository : Repository<Role>, IRolesRepository
    {
        public RolesRepository(BelvivanContractRequestContext context) : base(context)
        {
        }
    }
}
