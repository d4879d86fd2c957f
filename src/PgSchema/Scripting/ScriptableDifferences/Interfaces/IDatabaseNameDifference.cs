using DatabaseObjects;

namespace Scripting.ScriptableDifferences.Interfaces
{
    /// <summary>A database to rename: Name is its current name, NewNameValue the name it gets.</summary>
    public interface IDatabaseNameDifference : INameable
    {
        string NewNameValue { get; set; }
    }
}
