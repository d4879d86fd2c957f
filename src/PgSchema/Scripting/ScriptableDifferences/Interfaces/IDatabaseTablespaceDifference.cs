using DatabaseObjects;

namespace Scripting.ScriptableDifferences.Interfaces
{
    /// <summary>A database to move: DatabaseToAlter is its name, NewTablespaceName the tablespace it moves to.</summary>
    public interface IDatabaseTablespaceDifference : INameable
    {
        string NewTablespaceName { get; set; }
        string DatabaseToAlter { get; set; }
    }
}
