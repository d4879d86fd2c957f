using System.Collections.Generic;
using System.Linq;
using Comparison;
using Comparison.Comparers.Cluster;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning
{
    /// <summary>
    /// This planner covers the case where a check constraint has been added to a column
    /// in the source DB but not to the matching DB.
    /// </summary>
    public class AddCheckConstraintsPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            // When deploying to Y, X is the source, so the new constraints come from the X side of
            // each sub-comparison; otherwise they come from Y. The 'as' cast yields null for any
            // object that is not an ICheckConstraint, and the next step removes those.
            var checkConstraints = FindNewCheckConstraints(tableComparison, script.Direction)
                .Select(d => (script.Direction == ScriptingDirection.DeployingToY
                    ? d.XObject
                    : d.YObject) as ICheckConstraint)
                .ToList();

            // Remove all null items:
            checkConstraints = checkConstraints.Where(c => c != null).ToList();

            // If no constraints are left to add, no statement is planned for this table.
            if (checkConstraints.Count() == 0)
                return;

            // The statement alters the deployment target, which is the table on the opposite side
            // from the source.
            var table = script.Direction == ScriptingDirection.DeployingToY 
                ? tableComparison.Y 
                : tableComparison.X;

            var scriptStatement = new ScriptStatement(
                new AddCheckConstraintsStatement().Build(
                new AddCheckConstraintsDifference
                {
                    Name = table.Name,
                    SchemaName = table.SchemaName,
                    ConstraintsToAdd = checkConstraints
                }),
                StatementType.AddCheckConstraint
            );

            script.AddScriptStatement(scriptStatement, table, tableComparison);
        }

        /// <summary>
        /// Finds the check constraints that exist only in the source of the deployment
        /// and therefore need to be added.
        /// </summary>
        private List<Comparison.Comparison> FindNewCheckConstraints(Comparison<ITable> tableComparison, ScriptingDirection direction)
        {
            // A constraint is new when it appears only on the source side: OnlyInX when deploying
            // to Y, OnlyInY otherwise.
            return tableComparison.SubComparisons.Where(s 
                => s.ComparisonObjectType == ComparisonObjectType.CheckConstraint
                && s.Status() == (direction == ScriptingDirection.DeployingToY 
                    ? DiffStatus.OnlyInX
                    : DiffStatus.OnlyInY)).ToList();
        }
    }
}
