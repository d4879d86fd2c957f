/*
 * Contract for an encoding conversion: owner, source and destination encodings, function name and
 * default flag.
 */
namespace DatabaseObjects
{
    public interface IConversion : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        string SourceEncoding { get; set; }
        string DestinationEncoding { get; set; }
        string Function { get; set; }
        bool Default { get; set; }
    }
}
