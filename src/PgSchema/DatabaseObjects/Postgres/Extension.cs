/*
 * Holds an installed extension as plain data: its name, oid, the schema it lives in, its version
 * and its relocatable flag.
 */
namespace DatabaseObjects.Postgres
{
    public class Extension : IExtension
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string ExtensionSchema { get; set; }
        public string Version { get; set; }
        public bool Relocatable { get; set; }
    }
}
