using System;
using System.Collections.Generic;
using System.Linq;
using Comparison;
using DatabaseObjects;
using Scripting;
using Scripting.Statements.Create;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning
{
    /// <summary>
    /// This class contains a <see cref="ScriptStatement"/>, and the required dependency order for creating it's objects
    /// it's essentially a release script + dependency order + comparison
    /// </summary>
    public class ScriptPlan
    {
        /// <summary>
        /// The comparisons are stored as given and are not copied. Changes and DependencyOrder
        /// always start empty.
        /// </summary>
        public ScriptPlan(IEnumerable<Comparison.Comparison> comparisons, ScriptingDirection scriptingDirection)
        {
            FullComparison = comparisons;
            Direction = scriptingDirection;
        }

        /// <summary>
        /// DependencyOrder refers to entries in this list by index. Removing or reordering entries
        /// here would break those indexes.
        /// </summary>
        public List<ScriptChange> Changes { get; } = new List<ScriptChange>();

        /// <summary>
        /// This returns the order in which the objects in <see cref="Changes"/> must be deployed
        /// the order is expressed by indexes in the Changes collection
        /// </summary>
        public List<int> DependencyOrder { get; } = new List<int>(); 

        /// <summary>
        /// This is the full comparison between the two database objects from which this plan is derived,
        /// planners can use it to determine if it's necessary to delete and recreate all the tables regardless or not,
        /// or any other high level stuff.
        /// </summary>
        public IEnumerable<Comparison.Comparison> FullComparison { get; set; }


        public ScriptingDirection Direction { get; set; }



        /// <summary>
        /// A null relatedDifferences becomes an empty list, so ScriptChange never receives null. A
        /// non-null sequence is copied into a list once, here.
        /// </summary>
        public void AddScriptStatement(ScriptStatement statement, INameable affectedObject, Comparison.Comparison relatedComparison, IEnumerable<IDifference> relatedDifferences = null)
        {
            var differences = relatedDifferences?.ToList() ?? new List<IDifference>();
            Changes.Add(new ScriptChange(statement, relatedComparison, affectedObject, differences));
        }

        /// <summary>
        /// Same as the single-object overload, for a statement that touches several objects.
        /// </summary>
        public void AddScriptStatement(ScriptStatement statement, List<INameable> affectedObjects, Comparison.Comparison relatedComparison, IEnumerable<IDifference> relatedDifferences = null)
        {
            var differences = relatedDifferences?.ToList() ?? new List<IDifference>();
            Changes.Add(new ScriptChange(statement, relatedComparison, affectedObjects, differences));
        }
    }
}
