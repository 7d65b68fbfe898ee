/*
 * API shapes for contract requirements. The request and response reuse the entity's properties
 * unchanged, and the export request pairs a search with the columns to write.
 */
using renmeria.DLL.Entities;

namespace renmeria.DLL.Models.API.Contract
{
    public class ContractRequirementRequest : ContractRequirement
    {
    }

    public class ContractRequirementResponse : ContractRequirementRequest
    {
    }

    public class ExportExcelRequest
    {
        public SearchModelRequest SearchModel { get; set; }
        public List<ColumnRequest> Columns { get; set; }
    }
}
