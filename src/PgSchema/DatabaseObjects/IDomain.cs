/*
 * Contracts for a domain and its constraints. The domain holds its base type and collation as
 * name-plus-schema pairs, along with a type modifier, default, not-null flag, privileges and a
 * constraint list; each constraint holds its definition text and a validated flag.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface IDomain : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        string Comment { get; set; }
        string BaseTypeName { get; set; }
        string BaseTypeSchema { get; set; }
        int BaseTypeModifier { get; set; }
        string CollationName { get; set; }
        string CollationSchema { get; set; }
        string Default { get; set; }
        bool NotNull { get; set; }
        List<IDomainConstraint> Constraints { get; set; }
        List<ObjectAcl> Privileges { get; set; }
    }

    public interface IDomainConstraint : INameable
    {
        string Definition { get; set; }
        bool IsValidated { get; set; }
    }
}
