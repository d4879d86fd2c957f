/*
 * Plain name-and-schema pair that serves all four name interfaces.
 */
namespace DatabaseObjects
{
    public class DatabaseObjectName : INameable, IFunctionName, IDataTypeName, IOperatorName
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
    }
}
