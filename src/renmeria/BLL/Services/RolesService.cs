/*
 * Exposes role operations on top of the generic base service. Listing and updating come straight
 * from Service, and lookup, insert and delete by integer id are thin wrappers over Get, Insert and
 * the repository.
 */
using AutoMapper;
using renmeria.DLL.Entities;
using renmeria.DLL.Models.API;
using renmeria.DLL.Repositories;

namespace renmeria.BLL.Services
{
    public interface IRolesService
    {
        Task<List<RoleResponse>> GetAll();
        Task<RoleResponse> GetById(int id);
        Task Update(RoleRequest request);
        Task<int> Add(RoleRequest request);
        Task Delete(int id);
    }

    public class RolesService : Service<Role, RoleRequest, RoleResponse, IRolesRepository>, IRolesService
    {
        public RolesService(IRolesRepository rolesRepository, IMapper mapper) : base(rolesRepository, mapper)
        {
        }

        public Task<RoleResponse> GetById(int id) => Get(id);

        /// <summary>
        /// Returns the key that EF Core writes back into the entity during SaveChanges, not a value
        /// taken from the request.
        /// </summary>
        public async Task<int> Add(RoleRequest request) => (await Insert(request)).Id;

        /// <summary>
        /// Deleting an id that does not exist finishes without error, because the repository
        /// returns early when it finds nothing.
        /// </summary>
        public Task Delete(int id) => _repository.Delete(id);
    }
}
