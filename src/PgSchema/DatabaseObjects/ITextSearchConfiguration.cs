/*
 * Declares a text search configuration: its OID, its owner and the parser it uses, held as a
 * schema-qualified name.
 */
namespace DatabaseObjects
{
    public interface ITextSearchConfiguration : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        DatabaseObjectName Parser { get; set; }
    }
}
