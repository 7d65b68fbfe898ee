/*
 * Manages the selectable options that belong to a column: listing them by column id, adding one
 * and deleting one. Each action delegates to ISelectOptionServcie and wraps the result in 200 OK.
 * The Delete action is reached at POST SelectOption/UpdateRange, so clients must call that path to
 * remove an option.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using renmeria.BLL.Services;
using renmeria.DLL.Models.API;
using System.Text.Json;

namespace renmeria.Server.Controllers
{
    [ApiController]
    [Route("[controller]")]
    public class SelectOptionController : ControllerBase
    {

        private readonly ILogger<SelectOptionController> _logger;
        private readonly ISelectOptionServcie _selectOptionServcie;

        public SelectOptionController(ILogger<SelectOptionController> logger, ISelectOptionServcie selectOptionServcie)
        {
            _logger = logger;
            _selectOptionServcie = selectOptionServcie;
        }


        /// <summary>
        /// Despite being a POST, columnId is a simple parameter without FromBody, so it comes from
        /// the query string, for example ?columnId=5.
        /// </summary>
        [HttpPost("GetSelectOptions")]
        [ProducesResponseType(typeof(List<SelectOptionResponse>), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> GetSelectOptions(int columnId)
        {
            var result = await _selectOptionServcie.GetByColumnId(columnId);
            return Ok(result);
        }

        [HttpPost("UpdateRange")]
        [ProducesResponseType(typeof(void), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> Delete(int id)
        {
            await _selectOptionServcie.Delete(id);
            return Ok();
        }

        /// <summary>
        /// Returns the new option's identifier, which is declared as long, unlike the int
        /// identifiers returned by the role endpoints.
        /// </summary>
        [HttpPost("Add")]
        [ProducesResponseType(typeof(long), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> Add([Microsoft.AspNetCore.Mvc.FromBody] SelectOptionRequest request)
        {
            var result = await _selectOptionServcie.Add(request);
            return Ok(result);
        }
    }
}
