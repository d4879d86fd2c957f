/*
 * Contract for an operator family: identifier, access method and owner.
 */
namespace DatabaseObjects
{
    public interface IOperatorFamily : INameable
    {
        uint Oid { get; set; }
        string AccessMethod { get; set; }
        string Owner { get; set; }
    }
}
