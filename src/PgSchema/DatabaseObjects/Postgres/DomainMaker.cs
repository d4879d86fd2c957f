/*
 * Builds a domain from its pg_type row and the check-constraint rows grouped by domain OID. It
 * sorts the constraints by name and decodes the ACL into privileges.
 */
using System.Collections.Generic;
using System.Linq;
using Catalogs;
using Utils;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes a domain from its pg_type row and its check constraints.</summary>
    public class DomainMaker
    {
        /// <summary>
        /// Static, unlike the instance-method makers such as CollationMaker, so it is called on the
        /// class itself.
        /// </summary>
        public static IDomain CreateDomain(Catalogs.V2.PgDomainType pgDomain, Dictionary<Oid, List<Catalogs.V2.PgDomainCheckConstraint>> checkConstraints)
        {
            // Constraints are looked up by the domain's own OID. A null map or a missing entry
            // gives an empty list, not an error.
            var constraints = checkConstraints != null && checkConstraints.TryGetValue(pgDomain.Oid, out var rows) ? rows : new List<Catalogs.V2.PgDomainCheckConstraint>();

            return new Domain
            {
                Oid = pgDomain.Oid.Value,
                Name = pgDomain.TypName,
                SchemaName = pgDomain.TypNamespace,
                Owner = pgDomain.TypOwner,
                Comment = pgDomain.Comment,
                BaseTypeName = pgDomain.TypBaseType,
                BaseTypeSchema = pgDomain.TypBaseTypeNamespace,
                BaseTypeModifier = pgDomain.TypTypMod,
                CollationName = pgDomain.TypCollation,
                CollationSchema = pgDomain.TypCollationNamespace,
                Default = pgDomain.TypDefault,
                NotNull = pgDomain.TypNotNull,
                Constraints = constraints
                    .OrderBy(c => c.ConName, System.StringComparer.Ordinal)
                    .Select(c => (IDomainConstraint)new DomainConstraint
                    {
                        // The constraints were sorted by ordinal comparison of character codes, so
                        // their order does not depend on catalog order or culture: Z_chk sorts
                        // before a_chk. Each constraint takes the domain's schema and its source
                        // text.
                        Name = c.ConName,
                        SchemaName = pgDomain.TypNamespace,
                        Definition = c.ConSrc,
                        IsValidated = c.ConValidated
                    })
                    .ToList(),
                Privileges = FactoryUtils.CreatePrivileges(pgDomain.TypAcl)
            };
        }
    }
}
