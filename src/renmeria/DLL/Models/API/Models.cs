/*
 * Request and response types for the API. Each pair inherits the entity's properties without
 * adding any, so they serialize like the entity and AutoMapper copies members by name. The search
 * models default to page 1 with 50 rows, so a request that omits these fields still gets a valid
 * first page.
 */
using renmeria.DLL.Entities;
using System.Text.Json;

namespace renmeria.DLL.Models.API
{
    public class ColumnRequest : Column
    {
    }

    public class ColumnResponse : ColumnRequest
    {
    }

    public class SelectOptionRequest : SelectOption
    {
    }

    public class SelectOptionResponse : SelectOptionRequest
    {
    }

    public class RoleRequest : Role
    {
    }

    public class RoleResponse : RoleRequest
    {
    }

    public class UserRoleRequest : UserRole
    {
    }

    public class UserRoleResponse : UserRoleRequest
    {
    }

    public class SearchModelRequest
    {
        public int Page { get; set; } = 1;
        public int PageSize { get; set; } = 50;
        /// <summary>
        /// Defaults to sorting by Id, so a search without SortColumn still orders rows before
        /// paging.
        /// </summary>
        public string SortColumn { get; set; } = "Id";
        public bool SortDescending { get; set; }
        /// <summary>
        /// Keys are property names. The values stay raw JSON until Filter deserializes them to the
        /// property's type, and an empty list for a key adds no condition.
        /// </summary>
        public Dictionary<string, List<JsonElement>> Filters { get; set; } = new();
    }

    public class FilterSearchRequest
    {
        public string PropertyName { get; set; }
        public int Page { get; set; } = 1;
        public int PageSize { get; set; } = 50;
    }
}
