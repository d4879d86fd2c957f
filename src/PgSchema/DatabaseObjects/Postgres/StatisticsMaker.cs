using System.Collections.Generic;
using System.Linq;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes an extended statistics object from its pg_statistic_ext row.</summary>
    public class StatisticsMaker
    {
        /// <summary>
        /// The attributes of a table are the columns of all its statistics objects in attnum order,
        /// so the stxkeys of all the table's statistics, sorted, give each column name its attnum.
        /// </summary>
        public IStatistics Create(Catalogs.V2.PgStatisticExt row,
            IDictionary<Catalogs.Oid, List<Catalogs.V2.PgStatisticsTableAttribute>> tableAttributes,
            IEnumerable<Catalogs.V2.PgStatisticExt> allStatistics)
        {
            // Attribute names of the statistics' table, deduplicated and kept in the order given.
            var names = tableAttributes != null && tableAttributes.ContainsKey(row.StxRelId)
                ? tableAttributes[row.StxRelId].Select(a => a.AttName).Distinct().ToList()
                : new List<string>();
            // Keys of every statistics object on the same table, deduplicated and ascending. A
            // null allStatistics uses this row alone.
            var attNums = (allStatistics ?? new[] { row })
                .Where(s => s.StxRelId == row.StxRelId)
                .SelectMany(s => s.StxKeys ?? new short[0])
                .Distinct()
                .OrderBy(k => k)
                .ToList();
            var columnNames = new Dictionary<short, string>();
            // Pairing stops at the shorter list. For example, keys 2, 5, 7 with names a, b give
            // 2→a and 5→b, and key 7 is dropped from Columns.
            for (int i = 0; i < attNums.Count && i < names.Count; i++)
            {
                columnNames[attNums[i]] = names[i];
            }

            return new Statistics
            {
                Name = row.StxName,
                SchemaName = row.StxNamespace,
                Owner = row.StxOwner,
                TableName = row.RelName,
                TableSchemaName = row.RelNamespace,
                Columns = (row.StxKeys ?? new short[0]).Where(columnNames.ContainsKey).Select(k => columnNames[k]).ToList(),
                Kinds = (row.StxKind ?? new char[0]).Select(GetKind).Where(k => k != null).ToList()
            };
        }

        /// <summary>
        /// Unknown kind codes map to null and are then filtered out of Kinds.
        /// </summary>
        private static string GetKind(char stxKind)
        {
            switch (stxKind)
            {
                case 'd':
                    return "ndistinct";
                case 'f':
                    return "dependencies";
                case 'm':
                    return "mcv";
                default:
                    return null;
            }
        }
    }
}
