/*
 * Replaces a whole table when any of its PartitionedTableOptions sub-comparisons is not Identical.
 * The target table (Y when deploying to Y) becomes the table to drop and the source table becomes
 * the one to create. Both are handed, with the scripting options, to a single drop-and-recreate
 * statement. This planner registers the statement against the source table, where the other table
 * planners here use the target table.
 */
using System.Linq;
using Comparison;
using Comparison.Comparers.Cluster;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Create.Table;
using static Comparison.DiffStatus;

namespace ScriptPlanning
{
    /// <summary>
    /// Checks to make sure the partitioned table options are the same.
    /// 
    /// If a difference is spotted then the table is dropped and recreated.
    /// </summary>
    public class DropRecreateTablePlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            // Any status other than Identical counts, including OnlyInX and OnlyInY, so options
            // present on one side only also force a rebuild.
            if (tableComparison.SubComparisons
                .Any(c => c.ComparisonObjectType == ComparisonObjectType.PartitionedTableOptions
                    && c.Status() != Identical))
            {
                var tableToDrop = script.Direction == ScriptingDirection.DeployingToY
                    ? tableComparison.Y
                    : tableComparison.X;

                var tableToCreate = script.Direction == ScriptingDirection.DeployingToY
                    ? tableComparison.X
                    : tableComparison.Y;

                var scriptStatement = new ScriptStatement(
                    new DropRecreateTableStatement(scriptingOptions).Build(new DropAndRecreateTable
                    {
                        TableToCreate = tableToCreate,
                        TableToDrop = tableToDrop
                    }),
                    StatementType.DropCreateTable
                );

                script.AddScriptStatement(scriptStatement, tableToCreate, tableComparison);
            }
        }
    }
}
