/*
 * Emits a change of a table's owner when the two compared tables report different owners. The
 * owner written into the statement comes from the source side: X when deploying to Y, Y otherwise.
 * It is applied to the target table by name and schema, and the statement is registered on the
 * plan against that target table.
 */
using Comparison;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning
{
    public class AlterOwnerPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            // Return if we're ignoring the owner or the owners already match:
            if (scriptingOptions.IgnoreOwner || tableComparison.X.Owner == tableComparison.Y.Owner)
                return;

            var table = script.Direction == ScriptingDirection.DeployingToY 
                ? tableComparison.Y 
                : tableComparison.X;

            // Example: deploying to Y with X.Owner "app" and Y.Owner "admin" produces a statement
            // that sets the Y table's owner to "app".
            string owner = script.Direction == ScriptingDirection.DeployingToY 
                ? tableComparison.X.Owner 
                : tableComparison.Y.Owner;

            var scriptStatement = new ScriptStatement(
                new AlterTableOwnerStatement().Build(
                    new TableOwnerDifference
                    {
                        Name = table.Name,
                        SchemaName = table.SchemaName,
                        Owner = owner
                    }),
                StatementType.AlterTableOwner
            );

            script.AddScriptStatement(scriptStatement, table, tableComparison);
        }
    }
}
