/*
 * Emits a statement that changes whether row level security is forced on a table when X and Y
 * disagree. The flag value comes from the source side and is applied to the table named on the
 * target side.
 */
using DatabaseObjects;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;
using System;

namespace ScriptPlanning
{
    public class AlterRowLevelSecurityForcedPlanner : IAlterPlanner<ITable>
    { 
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison.Comparison<ITable> tableComparison)
        {
            // Equal flags on both sides mean nothing needs to change, so the plan is left
            // untouched.
            if(tableComparison.X.RowLevelSecurityForced == tableComparison.Y.RowLevelSecurityForced)
            {
                return;
            }

            var table = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.Y : tableComparison.X;

            // X's flag is used when deploying to Y and Y's otherwise, so the target ends up
            // matching the source.
            var rowLevelSecurityForced = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.X.RowLevelSecurityForced : tableComparison.Y.RowLevelSecurityForced;

            var statement = new ScriptStatement(new AlterTableRowLevelSecurityForced().Build(new RowLevelSecurityForcedDifference()
                {
                    Name = table.Name,
                    SchemaName = table.SchemaName,
                    RowLevelSecurityForced = rowLevelSecurityForced
                }),
                StatementType.AlterTableRowLevelSecurityForced);

            script.AddScriptStatement(statement, table, tableComparison);
        }

    }
}
