/*
 * EF Core context with one DbSet per table that the repositories use. Connection and provider
 * options come in through the constructor, so they are configured where the context is registered
 * rather than here.
 */
using Microsoft.EntityFrameworkCore;
using renmeria.DLL.Entities;

namespace renmeria.DLL
{
    public class BelvivanContractRequestContext : DbContext
    {
        public BelvivanContractRequestContext(DbContextOptions<BelvivanContractRequestContext> options) : base(options)
        {
        }

        public DbSet<ContractRequirement> ContractRequirements { get; set; }
        public DbSet<Column> Columns { get; set; }
        public DbSet<SelectOption> SelectOptions { get; set; }
        public DbSet<Role> Roles { get; set; }
        public DbSet<UserRole> UserRoles { get; set; }
    }
}
