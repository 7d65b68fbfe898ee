/*
 * Gives the contract service an untracked queryable of contract requirements and a bulk update.
 * Because reads are not tracked, entities mapped from requests can be attached by UpdateRange
 * without conflicting with copies that this context already tracks.
 */
using Microsoft.EntityFrameworkCore;
using renmeria.DLL.Entities;

namespace renmeria.DLL.Repositories
{
    public interface IContractRepository
    {
        IQueryable<ContractRequirement> ContractRequirements { get; }
        Task UpdateRange(List<ContractRequirement> range);
    }

    public class ContractRepository : Repository<ContractRequirement>, IContractRepository
    {
        public ContractRepository(BelvivanContractRequestContext context) : base(context)
        {
        }

        public IQueryable<ContractRequirement> ContractRequirements => _context.ContractRequirements.AsNoTracking();

        public Task UpdateRange(List<ContractRequirement> range)
        {
            _context.ContractRequirements.UpdateRange(range);
            // A single SaveChangesAsync writes the whole range, and EF Core runs it in one
            // transaction by default.
            return _context.SaveChangesAsync();
        }
    }
}
