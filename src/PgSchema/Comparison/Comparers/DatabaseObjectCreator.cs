using System;

namespace Comparison.Comparers
{
    /// <summary>Names an object of a catalog and makes it when asked.</summary>
    public class DatabaseObjectCreator<T>
    {
        private readonly Func<T> creator;

        /// <summary>
        /// Each CreateObject call runs creator again; nothing is cached.
        /// </summary>
        public DatabaseObjectCreator(Func<T> creator)
        {
            this.creator = creator;
        }

        public string Name { get; set; }

        public string SchemaName { get; set; }

        public T CreateObject() => creator();
    }
}
