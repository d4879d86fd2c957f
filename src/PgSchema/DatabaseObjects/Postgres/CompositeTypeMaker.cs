/*
 * Builds a composite type from its pg_type row and the attribute rows grouped by relation OID. It
 * keeps the live user attributes in column order and decodes the type's ACL into privileges.
 */
using System.Collections.Generic;
using System.Linq;
using Catalogs;
using Utils;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes a composite type from its pg_type row and the attributes of its pg_class row.</summary>
    public class CompositeTypeMaker
    {
        public ICompositeType CreateCompositeType(Catalogs.V2.PgClassCompositeType pgType, Dictionary<Oid, List<Catalogs.V2.PgClassCompositeTypeAttribute>> attributes)
        {
            // Attributes are looked up by TypRelId, the OID of the type's relation, not by the
            // type's own OID. A null map or a missing key gives a type with no attributes rather
            // than an error. Dropped attributes and those with AttNum 0 or below (system columns)
            // are left out, and the rest are sorted by AttNum.
            var rows = attributes != null && attributes.TryGetValue(pgType.TypRelId, out var typeAttributes) ? typeAttributes : new List<Catalogs.V2.PgClassCompositeTypeAttribute>();

            return new CompositeType
            {
                Oid = pgType.Oid.Value,
                Name = pgType.TypName,
                SchemaName = pgType.TypNamespace,
                Owner = pgType.TypOwner,
                Comment = pgType.Comment,
                Attributes = rows
                    .Where(a => !a.AttIsDropped && a.AttNum > 0)
                    .OrderBy(a => a.AttNum)
                    .Select(a => (ICompositeTypeAttribute)new CompositeTypeAttribute
                    {
                        // Each attribute takes the composite type's schema. Position keeps AttNum,
                        // so after a dropped column the positions can skip, for example 1, 3.
                        Name = a.AttName,
                        SchemaName = pgType.TypNamespace,
                        Position = a.AttNum,
                        DataTypeName = a.DataTypeName,
                        DataTypeSchema = a.DataTypeSchema,
                        DataTypeModifier = a.AttTypMod,
                        CollationName = a.CollationName,
                        CollationSchema = a.CollationSchema,
                        Comment = a.Comment
                    })
                    .ToList(),
                Privileges = FactoryUtils.CreatePrivileges(pgType.TypAcl)
            };
        }
    }
}
