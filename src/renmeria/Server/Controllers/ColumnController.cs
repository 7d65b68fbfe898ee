/*
 * Exposes column metadata over HTTP: two POST endpoints return lists of ColumnResponse from
 * IColumnService, and a PUT endpoint passes a ColumnRequest to the service to update. Each action
 * only awaits the service and wraps the outcome in 200 OK. There is no validation or try/catch
 * here, so any exception thrown by the service reaches the framework's error handling.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using renmeria.BLL.Services;
using renmeria.DLL;
using renmeria.DLL.Entities;
using renmeria.DLL.Extensions;
using renmeria.DLL.Models.API;
using renmeria.DLL.Repositories;
using System.Net.Http;
using System.Text.Json;

namespace renmeria.Server.Controllers
{
    /// <summary>
    /// The "[controller]" token resolves to "Column", so the actions are reached at
    /// Column/GetAllColumns and similar paths.
    /// </summary>
    [ApiController]
    [Route("[controller]")]
    public class ColumnController : ControllerBase
    {

        private readonly ILogger<ColumnController> _logger;
        private readonly IColumnService _columnService;

    

        public ColumnController(ILogger<ColumnController> logger, IColumnService columnService)
        {
            _logger = logger;
            _columnService = columnService;
        }

        /// <summary>
        /// The read is mapped to POST and takes no body.
        /// </summary>
        [HttpPost("GetAllColumns")]
        [ProducesResponseType(typeof(List<ColumnResponse>), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> GetAllColumns()
        {
            var result = await _columnService.GetAllColumns();
            return Ok(result);
        }

        [HttpPost("GetSelectColumns")]
        [ProducesResponseType(typeof(List<ColumnResponse>), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> GetSelectColumns()
        {
            var result = await _columnService.GetSelectColumns();
            return Ok(result);
        }

        /// <summary>
        /// Responds with an empty 200 only after the awaited update has completed.
        /// </summary>
        [HttpPut("Update")]
        public async Task<IActionResult> Update([Microsoft.AspNetCore.Mvc.FromBody] ColumnRequest request)
        {
            await _columnService.Update(request);
            return Ok();
        }
    }
}
