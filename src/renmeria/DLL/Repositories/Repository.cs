/*
 * Generic EF Core repository that each table-specific repository derives from. Every write method
 * saves immediately, so each service call is committed on its own. Entities are reached through
 * the context's Set<T>, so T must be an entity type that the context maps.
 */
using Microsoft.EntityFrameworkCore;

namespace renmeria.DLL.Repositories
{
    public interface IRepository<T> where T : class
    {
        Task<List<T>> GetAll();
        Task<T> GetById(object id);
        Task<T> Add(T entity);
        Task Update(T entity);
        Task Delete(object id);
    }

    public class Repository<T> : IRepository<T> where T : class
    {
        protected readonly BelvivanContractRequestContext _context;

        public Repository(BelvivanContractRequestContext context)
        {
            _context = context;
        }

        public Task<List<T>> GetAll() => _context.Set<T>().ToListAsync();

        /// <summary>
        /// FindAsync checks entities the context already tracks before it queries the database, and
        /// returns null when no row has the key.
        /// </summary>
        public async Task<T> GetById(object id) => await _context.Set<T>().FindAsync(id);

        public async Task<T> Add(T entity)
        {
            _context.Add(entity);
            await _context.SaveChangesAsync();
            // After the save, the entity holds its database-generated key, which the services
            // return as the new id.
            return entity;
        }

        public Task Update(T entity)
        {
            // Update marks every property as modified, so all columns are written, including any
            // the request left at default values.
            _context.Update(entity);
            return _context.SaveChangesAsync();
        }

        public async Task Delete(object id)
        {
            // A missing row returns quietly, so deleting an unknown id, or the same id twice, is
            // not an error.
            if (await GetById(id) is not T entity)
                return;
            _context.Remove(entity);
            await _context.SaveChangesAsync();
        }
    }
}
