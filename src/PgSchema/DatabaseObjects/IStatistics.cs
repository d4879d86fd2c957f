/*
 * Declares the shape of a named statistics object: its owner, the table it belongs to by name and
 * schema, and its column names and kinds as strings.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface IStatistics : INameable
    {
        string Owner { get; set; }
        string TableName { get; set; }
        string TableSchemaName { get; set; }
        List<string> Columns { get; set; }
        List<string> Kinds { get; set; }
    }
}
