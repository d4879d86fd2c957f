/*
 * Emits a statement that sets which index a table is clustered on whenever the two sides disagree.
 * The value is taken from the source side and applied to the table named on the target side.
 */
using DatabaseObjects;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;
using System;

namespace ScriptPlanning
{
    public class AlterClusteredOnPlanner : IAlterPlanner<ITable>
    { 
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison.Comparison<ITable> tableComparison)
        {
            // When both sides name the same clustered index, no statement is needed, so nothing is
            // added to the plan.
            if (tableComparison.X.ClusteredOnIndex == tableComparison.Y.ClusteredOnIndex)
            {
                return;
            }

            var table = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.Y : tableComparison.X;

            // The index comes from the source side, X when deploying to Y, because that is the
            // state the target must reach.
            var clusteredOnIndex = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.X.ClusteredOnIndex : tableComparison.Y.ClusteredOnIndex;

            var statement = new ScriptStatement(new AlterTableClusterStatement().Build(new TableClusterDifference()
                {
                    Name = table.Name,
                    SchemaName = table.SchemaName,
                    ClusteredOn = clusteredOnIndex
                }),
                StatementType.AlterTableClusteredOnIndex);

            script.AddScriptStatement(statement, table, tableComparison);
        }

    }
}
