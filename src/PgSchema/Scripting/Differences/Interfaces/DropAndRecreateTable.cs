using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>A table to drop and the table to create in its place.</summary>
    public class DropAndRecreateTable
    {
        /// <summary>
        /// Both tables are null until set; neither is initialized here.
        /// </summary>
        public ITable TableToDrop { get; set; }
        public ITable TableToCreate { get; set; }
    }
}
