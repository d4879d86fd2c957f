/*
 * Plans one add-column statement for a table that exists on both sides. It picks the side the
 * deployment reads from and collects that table's scriptable columns that the comparison reports
 * as present only on that side. If any exist, it builds a single statement that adds all of them
 * and records it in the plan against the table comparison.
 */
using System.Linq;
using Comparison;
using Comparison.Comparers.Cluster;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning
{
    public class AddColumnPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableToBeAltered)
        {
            // Deploying to X means X must gain what only Y has, so the columns come from Y; any
            // other direction looks for columns found only in X.
            var newColumnStatus = script.Direction == ScriptingDirection.DeployingToX
                ? DiffStatus.OnlyInY
                : DiffStatus.OnlyInX;

            var sourceTable = (newColumnStatus == DiffStatus.OnlyInY
                ? tableToBeAltered.YObject
                : tableToBeAltered.XObject) as ITable;

            // A column qualifies only if a Column sub-comparison with the same name carries the
            // new-column status, for example a column present solely in Y while deploying to X.
            var newColumns = sourceTable.Columns
                .Where(c => c.IsScriptable && tableToBeAltered.SubComparisons.Any(s =>
                                s.ComparisonObjectType == ComparisonObjectType.Column &&
                                s.Status() == newColumnStatus &&
                                s.Name == c.Name));

            // Materialized once so the empty check and the statement see the same set; with no new
            // columns nothing is added to the plan.
            var columnsToAdd = newColumns.ToList();
            if (columnsToAdd.Count == 0)
            {
                return;
            }

            var addColumnDifference = new AddColumnDifference
            {
                Name = sourceTable.Name,
                SchemaName = sourceTable.SchemaName,
                ColumnsToAdd = columnsToAdd
            };

            var addColumnStatement = new AlterTableAddColumnStatement();
            var parsedStatement = addColumnStatement.Build(addColumnDifference);
            var scriptAddColumns = new ScriptStatement(parsedStatement, StatementType.AddColumn);

            script.AddScriptStatement(scriptAddColumns, sourceTable, tableToBeAltered);
        }
    }
}
