using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>An enum to drop, EnumToDrop, and the one to create in its place, EnumToCreate.</summary>
    public class DropAndRecreateEnum
    {
        /// <summary>
        /// Both ends are null until set; neither is initialized here.
        /// </summary>
        public IEnum EnumToDrop { get; set; }
        public IEnum EnumToCreate { get; set; }
    }
}
