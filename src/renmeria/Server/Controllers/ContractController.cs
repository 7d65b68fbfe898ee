/*
 * Serves contract requirement data. Clients can fetch a filtered list with its count, fetch the
 * distinct values of a property along with their count, export matching rows to Excel, and send
 * bulk updates. The list and count endpoints accept the same request types, so a client can send
 * one request body to both. Every action delegates to IContractService. Only the export adds logic
 * of its own: it fetches the rows, writes them into an in-memory ClosedXML workbook and returns
 * the bytes as an .xlsx download.
 */
using ClosedXML.Excel;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using renmeria.BLL.Services;
using renmeria.DLL;
using renmeria.DLL.Entities;
using renmeria.DLL.Extensions;
using renmeria.DLL.Models.API;
using renmeria.DLL.Models.API.Contract;
using renmeria.DLL.Repositories;
using System.Net.Http;
using System.Text.Json;

namespace renmeria.Server.Controllers
{
    [ApiController]
    [Route("[controller]")]
    public class ContractController : ControllerBase
    {

        private readonly ILogger<ContractController> _logger;
        private readonly IContractService _contractService;

        public ContractController(ILogger<ContractController> logger, IContractService contractService)
        {
            _logger = logger;
            _contractService = contractService;
        }

        /// <summary>
        /// Takes the same SearchModelRequest as GetContractRequirementsCount, so a client can pair
        /// each page of results with its total.
        /// </summary>
        [HttpPost("GetContractRequirements")]
        [ProducesResponseType(typeof(List<ContractRequirementResponse>), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> GetContractRequirements([Microsoft.AspNetCore.Mvc.FromBody] SearchModelRequest request)
        {
            var result = await _contractService.GetFilteredList(request);
            return Ok(result);
        }

        [HttpPost("GetContractRequirementsCount")]
        [ProducesResponseType(typeof(int), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> GetContractRequirementsCount([Microsoft.AspNetCore.Mvc.FromBody] SearchModelRequest request)
        {
            var result = await _contractService.GetFilteredListCount(request);
            return Ok(result);
        }

        /// <summary>
        /// Returns an object array, because the element type depends on which property the
        /// FilterSearchRequest names.
        /// </summary>
        [HttpPost("GetUniqueValuesByProperty")]
        [ProducesResponseType(typeof(object[]), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> GetUniqueValuesByProperty([Microsoft.AspNetCore.Mvc.FromBody] FilterSearchRequest filterSearchRequest)
        {
            var result = await _contractService.GetUniqueValuesByProperty(filterSearchRequest);
            return Ok(result);
        }

        [HttpPost("GetUniqueValuesByPropertyCount")]
        [ProducesResponseType(typeof(int), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> GetUniqueValuesByPropertyCount([Microsoft.AspNetCore.Mvc.FromBody] FilterSearchRequest filterSearchRequest)
        {
            var result = await _contractService.GetUniqueValuesByPropertyCount(filterSearchRequest);
            return Ok(result);
        }

        [HttpPost("ExportContractRequirementsToExcel")]
        public async Task<IActionResult> ExportContractRequirementsToExcel([Microsoft.AspNetCore.Mvc.FromBody] ExportExcelRequest exportExcelRequest)
        {
            // Uses GetAllFilteredList rather than the GetFilteredList call behind the list
            // endpoint, passing only the SearchModel part of the export request.
            var data = await _contractService.GetAllFilteredList(exportExcelRequest.SearchModel);

            // The using declaration disposes the workbook when the method returns. The response is
            // built from a byte array copied out before that happens.
            using var workbook = new XLWorkbook();
            var worksheet = workbook.Worksheets.Add("ContractRequirements");

            // AddData is a worksheet extension that receives both the rows and the requested
            // Columns from the export request.
            worksheet.AddData(data, exportExcelRequest.Columns);
            // This runs after the data is written, so column widths fit the filled cells; running
            // it earlier would size empty columns.
            worksheet.Columns().AdjustToContents();

            using var stream = new MemoryStream();
            workbook.SaveAs(stream);
            // ToArray copies the whole buffer whatever the stream's position is after SaveAs, so
            // no rewind is needed.
            var content = stream.ToArray();

            // The third argument sets the download file name in the Content-Disposition header;
            // the second is the standard MIME type for .xlsx.
            return File(content,
                "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
                "ContractRequirements.xlsx");
        }

        [HttpPost("UpdateRange")]
        [ProducesResponseType(typeof(void), StatusCodes.Status200OK)]
        [Produces(contentType: "application/json")]
        public async Task<IActionResult> UpdateRange([Microsoft.AspNetCore.Mvc.FromBody] List<ContractRequirementRequest> range)
        {
            // The whole list goes to the service in one call, and an empty list is passed through
            // unchanged.
            await _contractService.UpdateRange(range);
            return Ok();
        }
    }
}
