/*
 * Declares a text search parser by its OID and five support functions (start, token, end, lexical
 * types and headline), each held as a name with a schema rather than as an object.
 */
namespace DatabaseObjects
{
    public interface ITextSearchParser : INameable
    {
        uint Oid { get; set; }
        DatabaseObjectName StartFunction { get; set; }
        DatabaseObjectName TokenFunction { get; set; }
        DatabaseObjectName EndFunction { get; set; }
        DatabaseObjectName LexTypesFunction { get; set; }
        DatabaseObjectName HeadlineFunction { get; set; }
    }
}
