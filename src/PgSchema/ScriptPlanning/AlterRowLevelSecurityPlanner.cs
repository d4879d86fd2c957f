/*
 * Emits a statement that turns row level security on or off for a table when the enabled flag
 * differs between X and Y. The source side supplies the value and the target side supplies the
 * table name and schema.
 */
using DatabaseObjects;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;
using System;

namespace ScriptPlanning
{
    public class AlterRowLevelSecurityPlanner : IAlterPlanner<ITable>
    { 
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison.Comparison<ITable> tableComparison)
        {
            // Equal enabled flags on both sides need no statement, so the method returns early.
            if(tableComparison.X.RowLevelSecurityEnabled == tableComparison.Y.RowLevelSecurityEnabled)
            {
                return;
            }

            var table = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.Y : tableComparison.X;

            // The desired value is the source's flag: X when deploying to Y, Y when deploying to
            // X.
            var rowLevelSecurityEnabled = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.X.RowLevelSecurityEnabled : tableComparison.Y.RowLevelSecurityEnabled;

            var statement = new ScriptStatement(new AlterTableRowLevelSecurityEnabled().Build(new RowLevelSecurityEnabledDifference()
                {
                    Name = table.Name,
                    SchemaName = table.SchemaName,
                    RowLevelSecurityEnabled = rowLevelSecurityEnabled
                }),
                StatementType.AlterTableRowLevelSecurityEnabled);

            script.AddScriptStatement(statement, table, tableComparison);
        }

    }
}
