/*
 * Contract for a publication: owner, all-tables flag, one flag per published action, and the
 * listed tables as name pairs.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface IPublication : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        bool AllTables { get; set; }
        bool PublishInsert { get; set; }
        bool PublishUpdate { get; set; }
        bool PublishDelete { get; set; }
        bool PublishTruncate { get; set; }
        List<DatabaseObjectName> Tables { get; set; }
    }
}
