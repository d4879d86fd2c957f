/*
 * Scripts the removal of inheritance links between a table and parents that the source schema no
 * longer has. FindDroppedParents selects the parent-table sub-comparisons that exist only on the
 * target side. Plan turns each one into a schema and name pair. It then builds a single statement
 * listing them all and adds it to the plan for the target table.
 */
using Comparison;
using Comparison.Comparers.Cluster;
using DatabaseObjects;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ScriptPlanning
{
    public class DropParentsPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison.Comparison<ITable> tableComparison)
        {
            var droppedParents = FindDroppedParents(tableComparison, script.Direction);

            if (droppedParents.Count() == 0)
            {
                return;
            }

            // Parents are dropped from the target table, so its name and schema are what the
            // statement addresses.
            var table = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.Y : tableComparison.X;

            var statementBuilder = new DropParentsStatement();

            // Every dropped parent is copied into a new DatabaseObjectName that carries just the
            // schema and name from its comparison.
            var dropParentsStatement = new ScriptStatement(
                statementBuilder.Build(
                                        new DropParentsDifference()
                                        {
                                            Name = table.Name,
                                            SchemaName = table.SchemaName,
                                            ParentsToDrop = droppedParents.Select(p => new DatabaseObjectName()
                                            {
                                                SchemaName  = p.SchemaName,
                                                Name        = p.Name
                                            }).ToList()
                                        }),
                StatementType.AlterTableNoInherit);

            script.AddScriptStatement(dropParentsStatement, table, tableComparison);
        }

        private List<Comparison.Comparison> FindDroppedParents(Comparison.Comparison<ITable> tableComparison, ScriptingDirection direction)
        {
            // The status is the reverse of the add planners: a parent found only in the target
            // side (OnlyInY when deploying to Y) has no match in the source and must be dropped.
            var droppedParentStatus = direction == ScriptingDirection.DeployingToY ? Comparison.DiffStatus.OnlyInY : Comparison.DiffStatus.OnlyInX;

            return tableComparison.SubComparisons.Where(s => s.ComparisonObjectType == ComparisonObjectType.ParentTable && s.Status() == droppedParentStatus).ToList();
        }

    }
}
