/*
 * Contract for a range type: subtype, its operator class, collation, and canonical and
 * subtype-diff names, all held as strings.
 */
namespace DatabaseObjects
{
    public interface IRange : INameable
    {
        uint Oid { get; set; }
        string SubType { get; set; }
        string SubTypeOpClass { get; set; }
        string Collation { get; set; }
        string Canonical { get; set; }
        string SubTypeDiff { get; set; }
    }
}
