using System;
using System.Collections.Generic;
using Comparison;
using DatabaseObjects;
using ScriptableDatabaseObjects;

namespace ScriptPlanning
{
    /// <summary>
    /// Provides info regarding which objects are affected by a release script statement,
    /// as well as some other data which could be used in further analysis.
    /// This info can be used to see the order in which comparisons need to be deployed.
    /// </summary>
    public class ScriptChange
    {
        public ScriptChange(ScriptStatement statement, Comparison.Comparison comparison, List<INameable> affectedObjects, IEnumerable<IDifference> differences)
        {
            Statement = statement;
            Comparison = comparison;
            // Copies the input so later edits to the caller's sequence don't change this record;
            // null gives an empty list.
            Differences = differences == null ? new List<IDifference>() : new List<IDifference>(differences);
            // Unlike differences, a null affectedObjects is not tolerated; the List constructor
            // throws.
            AffectedObjects = new List<INameable>(affectedObjects); 
        }
        /// <summary>
        /// A null affectedObject is kept as a single null entry rather than an empty list.
        /// </summary>
        public ScriptChange(ScriptStatement statement, Comparison.Comparison comparison, INameable affectedObject, IEnumerable<IDifference> differences)
        : this(statement, comparison, new List<INameable>() { affectedObject }, differences)
        {}

        /// <summary>
        /// For a statement tied to no comparison: Comparison stays null and both lists start empty.
        /// </summary>
        public ScriptChange(ScriptStatement statement)
        {
            Statement = statement;
            Comparison = null;
            Differences = new List<IDifference>();
            AffectedObjects = new List<INameable>();
        }

        /// <summary>
        /// The script statement relating to this specific comparison
        /// </summary>
        public ScriptStatement Statement { get; }

        public Comparison.Comparison Comparison { get; }

        /// <summary>
        /// The list of differences between the two objects in the comparison
        /// </summary>
        public List<IDifference> Differences { get; }

        /// <summary>
        /// The list of objects that are going to be affected by this statement
        /// </summary>
        public List<INameable> AffectedObjects { get; }
    }





}
