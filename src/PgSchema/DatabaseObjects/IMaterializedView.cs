/*
 * Contract for a materialized view: identifier, owner, tablespace, comment, query text and
 * with-data flag.
 */
namespace DatabaseObjects
{
    public interface IMaterializedView : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        string Tablespace { get; set; }
        string Comment { get; set; }
        string Query { get; set; }
        bool WithData { get; set; }
    }
}
