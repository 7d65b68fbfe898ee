/*
 * Provides create, read, update and delete endpoints for roles, each delegating a single call to
 * IRolesService. GetById and Delete take a plain int id without FromBody, so it is bound from the
 * query string, for example Role/GetById?id=3. Add returns the value the service produces,
 * declared as an int. Update and Delete respond with an empty 200.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using renmeria.BLL.Services;
using renmeria.DLL;
using renmeria.DLL.Entities;
using renmeria.DLL.Models.API;
using renmeria.DLL.Repositories;
using System.Net.Http;
using System.Text.Json;

namespace renmeria.Server.Controllers
{
    [ApiController]
    [Route("[controller]")]
    public class RoleController : ControllerBase
    {

        private readonly ILogger<RoleController> _logger;
        private readonly IRolesService _rolesService;

        public RoleController(ILogger<RoleController> logger, IRolesService rolesService)
        {
            _logger = logger;
            _rolesService = rolesService;
        }


        [HttpGet("GetAllRoles")]
        [ProducesResponseType(typeof(List<RoleResponse>), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> GetAllRoles()
        {
            var result = await _rolesService.GetAll();
            return Ok(result);
        }

        [HttpGet("GetById")]
        [ProducesResponseType(typeof(RoleResponse), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> GetById(int id)
        {
            // If the service returns null, the default output formatters send 204 No Content
            // rather than 404.
            var result = await _rolesService.GetById(id);
            return Ok(result);
        }

        [HttpPut("Update")]
        public async Task<IActionResult> Update([Microsoft.AspNetCore.Mvc.FromBody] RoleRequest request)
        {
            await _rolesService.Update(request);
            return Ok();
        }

        [HttpPost("Add")]
        [ProducesResponseType(typeof(int), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> Add([Microsoft.AspNetCore.Mvc.FromBody] RoleRequest request)
        {
            // The body is the same RoleRequest type that Update accepts. Here the response carries
            // the service's int result.
            var result = await _rolesService.Add(request);
            return Ok(result);
        }

        [HttpDelete("Delete")]
        public async Task<IActionResult> Delete(int id)
        {
            // An empty 200 is returned once the awaited delete completes. No distinction is made
            // here for an id that does not exist.
            await _rolesService.Delete(id);
            return Ok();
        }
    }
}
