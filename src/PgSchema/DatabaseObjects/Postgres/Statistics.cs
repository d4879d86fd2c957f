/*
 * Holds an extended statistics object as plain data: its owner, the table it covers, its column
 * names and its statistic kinds.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class Statistics : IStatistics
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string Owner { get; set; }
        public string TableName { get; set; }
        public string TableSchemaName { get; set; }
        public List<string> Columns { get; set; }
        public List<string> Kinds { get; set; }
    }
}
