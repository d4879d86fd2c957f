/*
 * Declares a text search dictionary: its OID, its owner, the template it is built on by name, and
 * its options as one string.
 */
namespace DatabaseObjects
{
    public interface ITextSearchDictionary : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        DatabaseObjectName Template { get; set; }
        string Options { get; set; }
    }
}
