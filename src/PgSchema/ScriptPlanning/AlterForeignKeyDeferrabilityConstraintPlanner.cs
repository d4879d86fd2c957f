/*
 * Builds one statement per foreign key that ScriptPlannerFunctions.FindAlterableForeignKeys
 * returns for a table comparison. Unlike the column planners, it emits a statement for each
 * constraint, all against the same target table. Each statement carries the source-side constraint
 * and two flags saying whether Deferrable and InitiallyDeferred differ.
 */
using Comparison;
using Comparison.Comparers.Cluster;
using DatabaseObjects;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;
using System.Collections.Generic;
using System.Linq;

namespace ScriptPlanning
{
    public class AlterForeignKeyDeferrabilityConstraintPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            // An empty result means the method returns without touching the plan.
            List<Comparison.Comparison> alterableFks = ScriptPlannerFunctions.FindAlterableForeignKeys(tableComparison);

            // Exit fast. No need to continue if there are no foreign key differences.
            if (alterableFks.Count() == 0)
            {
                return;
            }

            ITable targetTable = script.Direction == ScriptingDirection.DeployingToY ?
                tableComparison.Y : tableComparison.X;

            // One builder instance serves every constraint of this table.
            AlterFkDeferrabilityStatement statement = new AlterFkDeferrabilityStatement();

            foreach (Comparison.Comparison comparison in alterableFks)
            {
                // The two flags are computed independently, so a key that differs only in
                // InitiallyDeferred gets DeferrableDifferent false. A returned key with neither
                // marked Different still gets a statement with both flags false.
                ScriptStatement scriptStatement = new ScriptStatement(statement.Build(
                    new AlterFkDeferrabilityDifference()
                    {
                        Name = targetTable.Name,
                        SchemaName= targetTable.SchemaName,
                        ConstraintToAlter = (script.Direction == ScriptingDirection.DeployingToY ?
                             comparison.XObject : comparison.YObject) as IForeignKeyConstraint,
                        DeferrableDifferent = comparison.Differences.Any(diff => diff.Status == DiffStatus.Different && diff.DifferenceProperty == DifferenceProperty.Deferrable),
                        InitiallyDeferredDifferent = comparison.Differences.Any(diff => diff.Status == DiffStatus.Different && diff.DifferenceProperty == DifferenceProperty.InitiallyDeferred)
                    }), StatementType.AlterForeignKeyDeferrabilityConstraint);

                // Add the script statement to the plan.
                script.AddScriptStatement(scriptStatement, targetTable, tableComparison, null);
            }
        }
    }
}
