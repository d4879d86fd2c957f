/*
 * Declares a text search template: its OID and its init and lexize functions, each held as a name
 * with a schema.
 */
namespace DatabaseObjects
{
    public interface ITextSearchTemplate : INameable
    {
        uint Oid { get; set; }
        DatabaseObjectName InitFunction { get; set; }
        DatabaseObjectName LexizeFunction { get; set; }
    }
}
