/*
 * Contract for a cast: source type, target type and function as names, plus method and context
 * characters.
 */
namespace DatabaseObjects
{
    public interface ICast : INameable
    {
        uint Oid { get; set; }
        IDataTypeName SourceType { get; set; }
        IDataTypeName TargetType { get; set; }
        IFunctionName Function { get; set; }
        char Method { get; set; }
        char Context { get; set; }
    }
}
