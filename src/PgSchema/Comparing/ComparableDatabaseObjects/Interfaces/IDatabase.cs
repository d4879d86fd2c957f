namespace Comparing.ComparableDatabaseObjects.Interfaces
{
    /// <summary>The database as a comparison sees it: the one database object.</summary>
    public interface IDatabase : DatabaseObjects.IDatabase
    {
    }
}
