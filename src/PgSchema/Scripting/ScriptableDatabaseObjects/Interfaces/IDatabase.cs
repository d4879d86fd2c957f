namespace Scripting.ScriptableDatabaseObjects.Interfaces
{
    /// <summary>The database as the scripts see it: the one database object.</summary>
    public interface IDatabase : DatabaseObjects.IDatabase
    {
    }
}
