/*
 * Builds an enum type from its pg_type row and its label rows grouped by type OID, keeping the
 * labels in their sort order.
 */
using System.Collections.Generic;
using System.Linq;
using Catalogs;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes an enum from its pg_type row and its pg_enum labels.</summary>
    public class EnumMaker
    {
        public static IEnum Create(Catalogs.V2.PgEnumType pgEnumType, Dictionary<Oid, List<PgEnumLabel>> enumLabels)
        {
            // A null map, or a type with no entry in it, gives an enum with no labels. Labels are
            // sorted by EnumSortOrder, so the list follows that order rather than the row order.
            var labels = enumLabels != null && enumLabels.TryGetValue(pgEnumType.Oid, out var rows) ? rows : new List<PgEnumLabel>();

            return new EnumType
            {
                Oid = pgEnumType.Oid.Value,
                Name = pgEnumType.TypName,
                SchemaName = pgEnumType.TypNamespace,
                Owner = pgEnumType.TypOwner,
                Comment = pgEnumType.Comment,
                Labels = labels.OrderBy(l => l.EnumSortOrder).Select(l => l.EnumLabel).ToList()
            };
        }
    }
}
