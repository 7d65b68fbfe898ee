/*
 * Adds lookup of a user-role row by user name to the generic repository. The comparison runs in
 * the database, so its case sensitivity follows the database collation, and no match gives null.
 */
using Microsoft.EntityFrameworkCore;
using renmeria.DLL.Entities;

namespace renmeria.DLL.Repositories
{
    public interface IUserRolesRepository : IRepository<UserRole>
    {
        Task<UserRole> GetByUserName(string userName);
    }

    public class UserRolesRepository : Repository<UserRole>, IUserRolesRepository
    {
        public UserRolesRepository(BelvivanContractRequestContext context) : base(context)
        {
        }

        public Task<UserRole> GetByUserName(string userName) =>
            _context.UserRoles.FirstOrDefaultAsync(r => r.UserName == userName);
    }
}
