/*
 * Contract for an extension: identifier, schema, version and relocatable flag.
 */
namespace DatabaseObjects
{
    public interface IExtension : INameable
    {
        uint Oid { get; set; }
        string ExtensionSchema { get; set; }
        string Version { get; set; }
        bool Relocatable { get; set; }
    }
}
