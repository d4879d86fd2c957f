/*
 * Plain holders for a domain and its check constraints. The domain keeps its base type by name,
 * schema and raw type modifier, along with its collation, default, NOT NULL flag, constraint list
 * and privileges.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class Domain : IDomain
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string Owner { get; set; }
        public string Comment { get; set; }
        public string BaseTypeName { get; set; }
        public string BaseTypeSchema { get; set; }
        public int BaseTypeModifier { get; set; }
        public string CollationName { get; set; }
        public string CollationSchema { get; set; }
        public string Default { get; set; }
        public bool NotNull { get; set; }
        public List<IDomainConstraint> Constraints { get; set; }
        public List<ObjectAcl> Privileges { get; set; }
    }

    /// <summary>
    /// A constraint holds its definition text and whether it has been validated; DomainMaker gives
    /// it the domain's schema.
    /// </summary>
    public class DomainConstraint : IDomainConstraint
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string Definition { get; set; }
        public bool IsValidated { get; set; }
    }
}
