/*
 * Plans an inheritance change for a table. It looks among the table comparison's sub-comparisons
 * for parent tables that are present only on the source side. When there are any, it builds a
 * single statement that makes the target table inherit from all of them and adds that statement to
 * the plan. The target is Y when deploying to Y and X otherwise.
 */
using Comparison;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;
using System.Collections.Generic;
using System.Linq;

namespace ScriptPlanning
{
    public class AddParentsPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            var parentsToAdd = FindNewParents(tableComparison, script.Direction);

            if (parentsToAdd.Count() == 0)
            {
                return;
            }

            var targetTable = script.Direction == ScriptingDirection.DeployingToY
                ? tableComparison.Y
                : tableComparison.X;

            var addParentsDifference = new AddParentsDifference
            {
                Name = targetTable.Name,
                SchemaName = targetTable.SchemaName,
                ParentsToAdd = parentsToAdd.Select(p => new DatabaseObjectName
                {
                    SchemaName = p.SchemaName,
                    Name = p.Name
                }).ToList()
            };

            var addParentsStatement = new AddParentsStatement();
            var parsedStatement = addParentsStatement.Build(addParentsDifference);
            var scriptAddParents = new ScriptStatement(parsedStatement, StatementType.AlterTableInherit);

            script.AddScriptStatement(scriptAddParents, targetTable, tableComparison);
        }

        private List<Comparison.Comparison> FindNewParents(Comparison.Comparison<ITable> tableComparison, ScriptingDirection direction)
        {
            // Deploying to Y, a parent found only in X is new to Y; any other direction treats
            // parents found only in Y as new, so a parent present on both sides never appears
            // here.
            var newParentStatus = direction == ScriptingDirection.DeployingToY
                ? DiffStatus.OnlyInX
                : DiffStatus.OnlyInY;

            return tableComparison.SubComparisons.Where(s => 
                    s.ComparisonObjectType == Comparison.Comparers.Cluster.ComparisonObjectType.ParentTable && 
                    s.Status() == newParentStatus)
                .ToList();
        }
    }
}
