using Scripting.ParseTree;

namespace Scripting
{
    /// <summary>Builds the parse tree of one kind of statement from the object it is about.</summary>
    public abstract class Statement<T>
    {
        /// <summary>
        /// Returns the root of the statement's tree for the formatters to write.
        /// </summary>
        public abstract Node Build(T obj);
    }
}
