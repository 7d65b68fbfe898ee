/*
 * Integration tests that start the whole web app in memory through WebApplicationFactory and call
 * its HTTP endpoints against whatever database the app is configured with. Each test gets a fresh
 * GUID key, written into Customer, Title, Value, Name, Status or UserName, so this run's rows can
 * be told apart from existing data and from other tests. Tests that need contracts first insert
 * four of them through UpdateRange. The column test restores the title it changes, and the role
 * and user-role tests delete the rows they add.
 */
using System.Net.Http.Json;
using ClosedXML.Excel;
using Microsoft.AspNetCore.Mvc.Testing;
using renmeria.DLL.Models.API;
using renmeria.DLL.Models.API.Contract;
using renmeria.Server.Controllers;
using Xunit;

namespace renmeria.Tests
{
    /// <summary>
    /// RoleController only points the factory at the server assembly. The class fixture shares one
    /// started app across every test in this class.
    /// </summary>
    public class ApiTests : IClassFixture<WebApplicationFactory<RoleController>>
    {
        private readonly HttpClient _client;
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test has its own key.
        /// </summary>
        private readonly string _key = Guid.NewGuid().ToString();

        public ApiTests(WebApplicationFactory<RoleController> factory)
        {
            _client = factory.CreateClient();
        }

        /// <summary>
        /// The status code is not checked, so a failed call surfaces as a deserialization error or
        /// an unexpected value.
        /// </summary>
        private async Task<T> Post<T>(string url, object body = null) =>
            await (await _client.PostAsJsonAsync(url, body)).Content.ReadFromJsonAsync<T>();

        private Task<List<ContractRequirementResponse>> Contracts(object search) =>
            Post<List<ContractRequirementResponse>>("/Contract/GetContractRequirements", search);

        /// <summary>
        /// Amounts 300, 100, 200 and 50 become contract numbers N0 to N3, with due dates one day
        /// apart by index. The unsorted insert order lets the sort checks tell orderings apart. The
        /// new rows have Id 0, so UpdateRange inserts them.
        /// </summary>
        private Task AddContracts() => _client.PostAsJsonAsync("/Contract/UpdateRange", new[] { 300m, 100m, 200m, 50m }.Select((amount, i) =>
            new ContractRequirementRequest { ContractNumber = "N" + i, Customer = _key, Amount = amount, DueDate = new DateTime(2027, 1, 1 + i) }));

        [Fact]
        public async Task StartServesIndexAndOpenApi()
        {
            // The root page must point to the Swagger UI, and the generated OpenAPI document must
            // list the user-name lookup route.
            Assert.Contains("/swagger", await _client.GetStringAsync("/"));
            Assert.Contains("/UserRole/GetByUserName", await _client.GetStringAsync("/swagger/v1/swagger.json"));
        }

        [Fact]
        public async Task ColumnUpdateIsSavedAndSelectColumnsAreSelectOnly()
        {
            var columns = await Post<List<ColumnResponse>>("/Column/GetAllColumns");
            // The service sorts by Order, so the returned list must already equal its own
            // ordering.
            Assert.Equal(columns.OrderBy(c => c.Order), columns);
            // Takes the last column and remembers its title so the shared row can be put back
            // after the change.
            var (column, title) = (columns[^1], columns[^1].Title);
            column.Title = _key;
            await _client.PutAsJsonAsync("/Column/Update", column);
            Assert.Contains(await Post<List<ColumnResponse>>("/Column/GetAllColumns"), c => c.Title == _key);
            column.Title = title;
            await _client.PutAsJsonAsync("/Column/Update", column);
            // The data must contain exactly one select-type column, and its Name must be Status.
            Assert.Equal("Status", Assert.Single(await Post<List<ColumnResponse>>("/Column/GetSelectColumns")).Name);
        }

        [Fact]
        public async Task ContractsAreFilteredSortedPagedCountedAndUpdated()
        {
            await AddContracts();
            // Status with an empty array adds no condition, and 50 is not among the allowed
            // amounts. That leaves 300, 200 and 100; sorted descending with two per page, page 1
            // holds 300 and 200, page 2 holds 100, and the count is 3.
            var search = new { Filters = new { Customer = new[] { _key }, Amount = new[] { 100, 200, 300 }, Status = new string[0] },
                SortColumn = "Amount", SortDescending = true, Page = 1, PageSize = 2 };
            Assert.Equal(new[] { 300m, 200m }, (await Contracts(search)).Select(r => r.Amount));
            Assert.Equal(100m, Assert.Single(await Contracts(search with { Page = 2 })).Amount);
            Assert.Equal(3, await Post<int>("/Contract/GetContractRequirementsCount", search));
            // The date travels as a JSON string and is deserialized to DueDate's type. It matches
            // only the second inserted row, N1, whose amount is 100.
            var row = Assert.Single(await Contracts(new { Filters = new { Customer = new[] { _key }, DueDate = new[] { "2027-01-02" } } }));
            row.Status = _key;
            await _client.PostAsJsonAsync("/Contract/UpdateRange", new[] { row });
            // Filtering on the new Status value alone must find only the edited row with its
            // original Id, which shows the update was saved in place.
            Assert.Equal(row.Id, Assert.Single(await Contracts(new { Filters = new { Status = new[] { _key } } })).Id);
        }

        [Fact]
        public async Task UniqueValuesAreDistinctOrderedTypedAndCounted()
        {
            await AddContracts();
            // The large PageSize fetches every distinct customer in one page. The key must appear
            // exactly once even though four rows carry it.
            var customers = await Post<List<string>>("/Contract/GetUniqueValuesByProperty", new { PropertyName = "Customer", PageSize = 9999 });
            Assert.Single(customers, _key);
            // The count must equal the full distinct list, which shows it counts distinct values
            // rather than rows.
            Assert.Equal(customers.Count, await Post<int>("/Contract/GetUniqueValuesByPropertyCount", new { PropertyName = "Customer" }));
            var amounts = await Post<List<decimal>>("/Contract/GetUniqueValuesByProperty", new { PropertyName = "Amount", PageSize = 9999 });
            // Amounts must come back typed as decimal and in ascending order.
            Assert.Equal(amounts.Order(), amounts);
        }

        [Fact]
        public async Task ExportHoldsTitlesAndEveryMatchingRowSorted()
        {
            await AddContracts();
            // PageSize is 1, yet the assertion below expects all four rows, so the export must not
            // page.
            var response = await _client.PostAsJsonAsync("/Contract/ExportContractRequirementsToExcel", new {
                SearchModel = new { Filters = new { Customer = new[] { _key } }, SortColumn = "Amount", PageSize = 1 },
                Columns = new[] { new { Name = "ContractNumber", Title = "No" }, new { Name = "Amount", Title = "Sum" } } });
            using var workbook = new XLWorkbook(await response.Content.ReadAsStreamAsync());
            // A header row followed by rows ascending by Amount: 50, 100, 200 and 300 belong to
            // N3, N1, N2 and N0.
            Assert.Equal(new[] { "No Sum", "N3 50", "N1 100", "N2 200", "N0 300" },
                workbook.Worksheet(1).RowsUsed().Select(r => r.Cell(1).Value + " " + r.Cell(2).Value));
        }

        [Fact]
        public async Task SelectOptionsAreAddedListedByColumnAndDeleted()
        {
            // Two options go to column 3 and one to column 2, all with the same value, so the
            // lookup must separate them by column.
            var first = await Post<long>("/SelectOption/Add", new { ColumnId = 3, Value = _key });
            var second = await Post<long>("/SelectOption/Add", new { ColumnId = 3, Value = _key });
            await Post<long>("/SelectOption/Add", new { ColumnId = 2, Value = _key });
            // Called with the first id; the assertion below expects that option to be gone from
            // column 3.
            await _client.PostAsync($"/SelectOption/UpdateRange?id={first}", null);
            var options = await Post<List<SelectOptionResponse>>("/SelectOption/GetSelectOptions?columnId=3");
            // Exactly one option with this key may remain in column 3, and it must be the second
            // one.
            Assert.Equal(second, Assert.Single(options, o => o.Value == _key).Id);
        }

        [Fact]
        public async Task RoleIsAddedRenamedAndDeleted()
        {
            // The new role's id comes back as an int, matching Role's key type.
            var id = await Post<int>("/Role/Add", new { Name = _key });
            await _client.PutAsJsonAsync("/Role/Update", new { Id = id, Name = "x" + _key });
            Assert.Contains(await _client.GetFromJsonAsync<List<RoleResponse>>("/Role/GetAllRoles"), r => r.Name == "x" + _key);
            await _client.DeleteAsync($"/Role/Delete?id={id}");
            // After the delete, GetById must answer 204 No Content, the status ASP.NET Core gives
            // a null action result.
            Assert.Equal(204, (int)(await _client.GetAsync($"/Role/GetById?id={id}")).StatusCode);
        }

        [Fact]
        public async Task UserRoleIsFoundByUserNameAndDeleted()
        {
            var id = await Post<long>("/UserRole/Add", new { UserName = _key, RoleId = 1 });
            // The key exists only in this test, so the row found by user name must be the one just
            // added.
            Assert.Equal(id, (await _client.GetFromJsonAsync<UserRoleResponse>($"/UserRole/GetByUserName?userName={_key}")).Id);
            await _client.DeleteAsync($"/UserRole/Delete?id={id}");
            // The deleted id must also give 204, like the role check above.
            Assert.Equal(204, (int)(await _client.GetAsync($"/UserRole/GetById?id={id}")).StatusCode);
        }
    }
}
