/*
 * Plain entity classes that the context maps to its five tables. ContractRequirement holds the
 * grid rows, and filtering, sorting, unique-value lookup and export all address its members by
 * property name, so renaming a property changes the names callers must send. Column rows describe
 * the grid's columns, and SelectOption rows point to a column through ColumnId.
 */
namespace renmeria.DLL.Entities
{
    public class ContractRequirement
    {
        public long Id { get; set; }
        public string ContractNumber { get; set; }
        public string Customer { get; set; }
        public string Status { get; set; }
        public decimal Amount { get; set; }
        public DateTime? DueDate { get; set; }
    }

    public class Column
    {
        public int Id { get; set; }
        /// <summary>
        /// Name must equal a ContractRequirement property name, because the export reads values by
        /// reflection using it.
        /// </summary>
        public string Name { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// GetSelectColumns matches this against the exact lowercase string "select".
        /// </summary>
        public string Type { get; set; }
        public int Order { get; set; }
    }

    public class SelectOption
    {
        public long Id { get; set; }
        public int ColumnId { get; set; }
        public string Value { get; set; }
    }

    public class Role
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class UserRole
    {
        public long Id { get; set; }
        public string UserName { get; set; }
        public int RoleId { get; set; }
    }
}
