/*
 * Contract for an access method: identifier, handler name and type character.
 */
namespace DatabaseObjects
{
    public interface IAccessMethod : INameable
    {
        uint Oid { get; set; }
        string Handler { get; set; }
        char Type { get; set; }
    }
}
