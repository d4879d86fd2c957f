/*
 * Builds one statement per database whose tablespace differs, moving it to the tablespace taken
 * from the source side. It derives from Planner and takes database comparisons from
 * ObjectsToBeAltered. For each one it builds a DatabaseTablespaceDifference and adds an
 * AlterDatabaseTablespaceStatement to the plan, together with the tablespace difference it came
 * from.
 */
using Comparison;
using Comparison.Comparers.Cluster;
using Comparison.Difference;
using Comparing.ComparableDatabaseObjects.Interfaces;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Database;
using Scripting.Statements.Create.Table;
using Scripting.ScriptableDifferences.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace ScriptPlanning
{
    public class AlterDatabaseTablespacePlanner : Planner
    {
        public override void Plan(ScriptPlan script, ScriptingOptions scriptingOptions)
        {
            // The filter matches on the PropertyName string "Tablespace", while the lookup below
            // uses DifferenceProperty.Tablespace. Both must identify the same entry for First to
            // find it.
            List<Comparison<IDatabase>> databaseComparisons
                 = ObjectsToBeAltered<IDatabase>(script).Where(d => d.Differences.Any(diff => diff.PropertyName == "Tablespace" && diff.Status == DiffStatus.Different)).ToList();

            foreach (Comparison<IDatabase> databaseComparison in databaseComparisons)
            {
                // The as cast gives null if the entry is not a Difference of IDatabase, and
                // reading XValue or YValue on it then throws NullReferenceException.
                Difference<DatabaseObjects.IDatabase> tablespaceDifference = databaseComparison.Differences.First(d => d.DifferenceProperty == DifferenceProperty.Tablespace) as Difference<DatabaseObjects.IDatabase>;
                // Unlike the table planners, the object altered here is taken from YObject or
                // XObject of the comparison.
                var databaseToAlter = script.Direction == ScriptingDirection.DeployingToY ? databaseComparison.YObject : databaseComparison.XObject;

                IDatabaseTablespaceDifference alterDatabaseTablespaceDifference
                    = new DatabaseTablespaceDifference()
                    {
                        DatabaseToAlter = databaseToAlter.Name,
                        NewTablespaceName = (script.Direction == ScriptingDirection.DeployingToY ? tablespaceDifference.XValue : tablespaceDifference.YValue) as string
                    };

                ScriptStatement scriptStatement = new ScriptStatement(
                    new AlterDatabaseTablespaceStatement().Build(alterDatabaseTablespaceDifference), StatementType.AlterDatabaseTablespace);

                // Only the tablespace difference is passed, so this statement is tied to that
                // single entry rather than to every difference of the database.
                script.AddScriptStatement(scriptStatement, databaseToAlter, databaseComparison, new[] { tablespaceDifference });

            }
        }       
    }
}
