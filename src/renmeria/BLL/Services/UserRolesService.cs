/*
 * Handles user-name-to-role rows. The base service provides listing and updating, and this class
 * adds lookup by long id, lookup by user name, an insert that returns the new id, and delete. Each
 * result is mapped to a response type, and a missing row maps to null instead of throwing.
 */
using AutoMapper;
using renmeria.DLL.Entities;
using renmeria.DLL.Models.API;
using renmeria.DLL.Repositories;

namespace renmeria.BLL.Services
{
    public interface IUserRolesService
    {
        Task<List<UserRoleResponse>> GetAll();
        Task<UserRoleResponse> GetById(long id);
        Task<UserRoleResponse> GetByUserName(string userName);
        Task Update(UserRoleRequest request);
        Task<long> Add(UserRoleRequest request);
        Task Delete(long id);
    }

    public class UserRolesService : Service<UserRole, UserRoleRequest, UserRoleResponse, IUserRolesRepository>, IUserRolesService
    {
        public UserRolesService(IUserRolesRepository userRolesRepository, IMapper mapper) : base(userRolesRepository, mapper)
        {
        }

        public Task<UserRoleResponse> GetById(long id) => Get(id);

        /// <summary>
        /// No ordering is applied. If one user name has several rows, the database decides which
        /// row comes first, and no match gives null.
        /// </summary>
        public async Task<UserRoleResponse> GetByUserName(string userName) =>
            _mapper.Map<UserRoleResponse>(await _repository.GetByUserName(userName));

        public async Task<long> Add(UserRoleRequest request) => (await Insert(request)).Id;

        public Task Delete(long id) => _repository.Delete(id);
    }
}
