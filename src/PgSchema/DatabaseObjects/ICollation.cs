/*
 * Contract for a collation: identifier, owner, provider character, and collate and ctype locale
 * strings.
 */
namespace DatabaseObjects
{
    public interface ICollation : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        char Provider { get; set; }
        string LcCollate { get; set; }
        string LcCType { get; set; }
    }
}
