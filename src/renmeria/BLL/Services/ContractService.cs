/*
 * Answers contract-requirement grid queries by chaining the queryable extensions over the
 * repository's untracked set: filter first, then sort, then page. The mapper turns entities into
 * responses only after the query has run. Counts apply the same filters but skip sorting and
 * paging, so a count is the total number of rows across all pages. Unique-value lookups project
 * one property and page over its distinct values. Bulk updates map the requests to entities and
 * pass them to the repository, which saves them together.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using renmeria.DLL.Entities;
using renmeria.DLL.Extensions;
using renmeria.DLL.Models.API;
using renmeria.DLL.Models.API.Contract;
using renmeria.DLL.Repositories;

namespace renmeria.BLL.Services
{
    public interface IContractService
    {
        Task<List<ContractRequirementResponse>> GetFilteredList(SearchModelRequest request);
        Task<int> GetFilteredListCount(SearchModelRequest request);
        Task<List<object>> GetUniqueValuesByProperty(FilterSearchRequest request);
        Task<int> GetUniqueValuesByPropertyCount(FilterSearchRequest request);
        Task<List<ContractRequirementResponse>> GetAllFilteredList(SearchModelRequest request);
        Task UpdateRange(List<ContractRequirementRequest> range);
    }

    public class ContractService : IContractService
    {
        private readonly IContractRepository _contractRepository;
        private readonly IMapper _mapper;

        public ContractService(IContractRepository contractRepository, IMapper mapper)
        {
            _contractRepository = contractRepository;
            _mapper = mapper;
        }

        /// <summary>
        /// Paging comes after sorting, so each page is a slice of the sorted set. For example, Page
        /// 2 with PageSize 50 skips 50 rows and takes the next 50.
        /// </summary>
        public async Task<List<ContractRequirementResponse>> GetFilteredList(SearchModelRequest request) =>
            await Map(Sorted(request).Page(request.Page, request.PageSize));

        /// <summary>
        /// Filters match GetFilteredList but there is no Sort or Page, so the count covers every
        /// matching row.
        /// </summary>
        public Task<int> GetFilteredListCount(SearchModelRequest request) =>
            _contractRepository.ContractRequirements.Filter(request.Filters).CountAsync();

        /// <summary>
        /// The request carries no filters, so the distinct values come from the whole table.
        /// </summary>
        public Task<List<object>> GetUniqueValuesByProperty(FilterSearchRequest request) =>
            _contractRepository.ContractRequirements.UniqueValues(request.PropertyName)
                .Page(request.Page, request.PageSize).ToListAsync();

        public Task<int> GetUniqueValuesByPropertyCount(FilterSearchRequest request) =>
            _contractRepository.ContractRequirements.UniqueValues(request.PropertyName).CountAsync();

        /// <summary>
        /// Filtering and sorting match GetFilteredList but there is no paging, so every matching
        /// row is loaded regardless of Page and PageSize.
        /// </summary>
        public Task<List<ContractRequirementResponse>> GetAllFilteredList(SearchModelRequest request) =>
            Map(Sorted(request));

        /// <summary>
        /// EF Core's Update marks an entity as added when its generated key is still 0, so this
        /// call inserts new rows as well as updating existing ones.
        /// </summary>
        public Task UpdateRange(List<ContractRequirementRequest> range) =>
            _contractRepository.UpdateRange(_mapper.Map<List<ContractRequirement>>(range));

        /// <summary>
        /// Filter skips entries whose value list is null or empty, so an absent filter imposes no
        /// restriction.
        /// </summary>
        private IQueryable<ContractRequirement> Sorted(SearchModelRequest request) =>
            _contractRepository.ContractRequirements.Filter(request.Filters)
                .Sort(request.SortColumn, request.SortDescending);

        /// <summary>
        /// The query runs against the database first, and the materialized list is mapped
        /// afterwards.
        /// </summary>
        private async Task<List<ContractRequirementResponse>> Map(IQueryable<ContractRequirement> query) =>
            _mapper.Map<List<ContractRequirementResponse>>(await query.ToListAsync());
    }
}
