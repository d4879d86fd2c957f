/*
 * Name and schema pair that most object contracts here extend.
 */
namespace DatabaseObjects
{
    public interface INameable
    {
        string Name { get; set; }
        string SchemaName { get; set; }
    }
}
