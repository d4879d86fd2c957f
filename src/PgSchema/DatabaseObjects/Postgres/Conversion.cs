/*
 * Plain holder for an encoding conversion: name, schema, OID, owner, source and destination
 * encodings, the conversion function name and whether it is the default for that pair.
 */
namespace DatabaseObjects.Postgres
{
    public class Conversion : IConversion
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string Owner { get; set; }
        public string SourceEncoding { get; set; }
        public string DestinationEncoding { get; set; }
        public string Function { get; set; }
        public bool Default { get; set; }
    }
}
