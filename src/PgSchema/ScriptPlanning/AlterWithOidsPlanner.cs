/*
 * Emits a statement changing a table's WITH OIDS setting when the two compared tables disagree on
 * it. The target table is chosen by deployment direction. The flag written is the source side's
 * value, so the target is switched to match the source.
 */
using Comparison;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;
    
namespace ScriptPlanning
{
    /// <summary>
    /// This planner covers the case where the WITH OIDS setting of a table differs
    /// between the source and target DB.
    /// </summary>
    public class AlterWithOidsPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            if (tableComparison.X.WithOids == tableComparison.Y.WithOids)
                return;

            var table = script.Direction == ScriptingDirection.DeployingToY 
                ? tableComparison.Y 
                : tableComparison.X;

            // Example: deploying to Y with X.WithOids true and Y.WithOids false yields a statement
            // that turns OIDs on for the Y table.
            bool withOids = script.Direction == ScriptingDirection.DeployingToY 
                ? tableComparison.X.WithOids 
                : tableComparison.Y.WithOids;

            var statement = new ScriptStatement(
                new AlterTableOidsStatement().Build(
                    new TableOidsDifference
                    {
                        Name = table.Name,
                        SchemaName = table.SchemaName,
                        WithOids = withOids
                    }),
                StatementType.AlterTableOids
            );

            script.AddScriptStatement(statement, table, tableComparison);
        }
    }
}
