/*
 * Exposes user-role assignments over HTTP: listing them all, looking one up by id or by user name,
 * and adding, updating or deleting one. Every action makes one awaited call to IUserRolesService
 * and returns its result, or an empty body, with 200 OK. The identifier types differ by action:
 * GetById takes an int, Delete takes a long, and Add's response is declared as int. Scalar
 * parameters such as id and userName are bound from the query string.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using renmeria.BLL.Services;
using renmeria.DLL.Models.API;
using renmeria.DLL.Repositories;
using System.Net.Http;
using System.Text.Json;

namespace renmeria.Server.Controllers
{
    [ApiController]
    [Route("[controller]")]
    public class UserRoleController : ControllerBase
    {

        private readonly ILogger<UserRoleController> _logger;
        private readonly IUserRolesService _userRolesService;

        public UserRoleController(ILogger<UserRoleController> logger, IUserRolesService userRolesService)
        {
            _logger = logger;
            _userRolesService = userRolesService;
        }


        /// <summary>
        /// The route comes from the attribute, so clients call UserRole/GetAllUserRoles, not the
        /// method name GetAll.
        /// </summary>
        [HttpGet("GetAllUserRoles")]
        [ProducesResponseType(typeof(List<UserRoleResponse>), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> GetAll()
        {
            var result = await _userRolesService.GetAll();
            return Ok(result);
        }

        /// <summary>
        /// This route, and GetByUserName below it, is distinguished by its path segment, since both
        /// use GET and bind from the query string.
        /// </summary>
        [HttpGet("GetById")]
        [ProducesResponseType(typeof(UserRoleResponse), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> GetById(int id)
        {
            var result = await _userRolesService.GetById(id);
            return Ok(result);
        }

        [HttpGet("GetByUserName")]
        [ProducesResponseType(typeof(UserRoleResponse), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> GetByUserName(string userName)
        {
            // Passes userName straight to the service; no trimming or case handling happens here.
            var result = await _userRolesService.GetByUserName(userName);
            return Ok(result);
        }

        [HttpPut("Update")]
        public async Task<IActionResult> Update([Microsoft.AspNetCore.Mvc.FromBody] UserRoleRequest request)
        {
            await _userRolesService.Update(request);
            return Ok();
        }

        [HttpPost("Add")]
        [ProducesResponseType(typeof(int), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> Add([Microsoft.AspNetCore.Mvc.FromBody] UserRoleRequest request)
        {
            // Uses the same UserRoleRequest body as Update, but returns the service's result.
            var result = await _userRolesService.Add(request);
            return Ok(result);
        }

        [HttpDelete("Delete")]
        public async Task<IActionResult> Delete(long id)
        {
            await _userRolesService.Delete(id);
            return Ok();
        }
    }
}
