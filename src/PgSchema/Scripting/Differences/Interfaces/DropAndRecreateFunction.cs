using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>A function to drop, FunctionToDrop, and the one to create in its place, FunctionToCreate.</summary>
    public class DropAndRecreateFunction
    {
        /// <summary>
        /// Both ends are null until set; neither is initialized here.
        /// </summary>
        public IFunction FunctionToDrop { get; set; }
        public IFunction FunctionToCreate { get; set; }
    }
}
