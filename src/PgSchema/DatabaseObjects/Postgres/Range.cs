/*
 * Holds a range type as plain data: its subtype, the subtype operator class, its collation, and
 * the names of its canonical and difference functions.
 */
namespace DatabaseObjects.Postgres
{
    public class Range : IRange
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string SubType { get; set; }
        public string SubTypeOpClass { get; set; }
        public string Collation { get; set; }
        public string Canonical { get; set; }
        public string SubTypeDiff { get; set; }
    }
}
