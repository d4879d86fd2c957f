/*
 * Moves a table to the source side's tablespace when the compared tables report different
 * tablespaces. It returns early when the values are equal. Otherwise it takes the target table by
 * direction and the tablespace from the opposite, source side, then registers one statement naming
 * the target table's schema and name.
 */
using Comparison;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning
{
    /// <summary>
    /// This planner covers the case where a table in the Database has a different Table space
    /// from the target database.
    /// </summary>
    public class AlterTablespacePlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            // This is a C# string comparison, so two nulls count as equal and produce no
            // statement, while a null on only one side counts as a difference.
            if (tableComparison.X.Tablespace == tableComparison.Y.Tablespace)
                return;

            var table = script.Direction == ScriptingDirection.DeployingToY 
                ? tableComparison.Y 
                : tableComparison.X;

            // Example: deploying to Y with X in "fast" and Y in "pg_default" yields a statement
            // moving the Y table to "fast".
            string tblspace = script.Direction == ScriptingDirection.DeployingToY 
                ? tableComparison.X.Tablespace 
                : tableComparison.Y.Tablespace;
 
            var scriptStatement = new ScriptStatement(
                new AlterTableTablespaceStatement().Build(
                    new TableTablespaceDifference
                    {
                        Name = table.Name,
                        SchemaName = table.SchemaName,
                        Tablespace = tblspace
                    }),
                StatementType.AlterTableTablespace
            );

            script.AddScriptStatement(scriptStatement, table, tableComparison);
        }
    }
}
