/*
 * Rebuilds the foreign key constraints that must be dropped and re-created on a table. The set of
 * differences comes from ScriptPlannerFunctions.FindDropCreateForeignKeys. When that set is not
 * empty, one statement is built with the target-side objects as constraints to drop and the
 * source-side objects as constraints to add, paired by position. The statement is registered on
 * the plan against the target table.
 */
using System.Linq;
using Comparison;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning
{
    /// <summary>
    /// This planner covers the case where a FK constraint differs between the source
    /// and target DB. The constraint on the target is dropped and re-added so that it
    /// matches the constraint on the source.
    /// </summary>
    public class AlterForeignKeyConstraintPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            // Only the table comparison is passed in, so this set is the same in both deployment
            // directions. Direction only decides which side of each difference is dropped and
            // which is added.
            var fkConstraints = ScriptPlannerFunctions.FindDropCreateForeignKeys(tableComparison);
            if (fkConstraints.Count() == 0)
                return;

            var table = script.Direction == ScriptingDirection.DeployingToY
                ? tableComparison.Y
                : tableComparison.X;

            // Entry i of ConstraintsToDrop and entry i of ConstraintsToAdd come from the same
            // difference. Deploying to Y drops the Y object and adds the X object.
            var scriptStatement = new ScriptStatement(
                new AlterFkDeleteActionStatement().Build(
                    new AlterDeleteActionDifference
                    {
                        Name = table.Name,
                        SchemaName = table.SchemaName,
                        ConstraintsToDrop = fkConstraints
                            .Select(d => (script.Direction == ScriptingDirection.DeployingToY
                                ? d.YObject
                                : d.XObject) as IForeignKeyConstraint)
                            .ToList(),
                        ConstraintsToAdd = fkConstraints
                            .Select(d => (script.Direction == ScriptingDirection.DeployingToY
                                ? d.XObject
                                : d.YObject) as IForeignKeyConstraint)
                            .ToList()
                    }),
                StatementType.AlterForeignKeyConstraint
            );

            script.AddScriptStatement(scriptStatement, table, tableComparison);
        }
    }
}
