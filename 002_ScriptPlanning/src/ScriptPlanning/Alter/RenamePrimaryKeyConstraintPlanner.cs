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
    public class RenamePrimaryKeyConstraintPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            var renamablePrimaryKeyConstraintes = FindRenamablePrimaryKeyConstraints(tableComparison, script.Direction);

            if (renamablePrimaryKeyConstraintes.Count() == 0)
            {
                return;
            }

            var comparison = renamablePrimaryKeyConstraintes[0];

            var targetTable = script.Direction == ScriptingDirection.DeployingToY
                ? tableComparison.Y
                : tableComparison.X;

            var sourcePkConstraint = script.Direction == ScriptingDirection.DeployingToY
                ? comparison.YObject as IPrimaryKeyConstraint
                : comparison.XObject as IPrimaryKeyConstraint;

            var targetPKConstraint = script.Direction == ScriptingDirection.DeployingToY
                ? comparison.XObject as IPrimaryKeyConstraint
                : comparison.YObject as IPrimaryKeyConstraint;
            
            var rpkd = new RenamePrimaryKeyConstraintsDifference
            {
                Name = targetTable.Name,
                SchemaName = targetTable.SchemaName,
                NewConstraintName = targetPKConstraint.ConstraintName,
                OldConstraintName = sourcePkConstraint.ConstraintName
            };

            var createScriptStatement = new RenamePkConstraintStatement();
            var script2Run = createScriptStatement.Build(rpkd);
            var scriptAddParents = new ScriptStatement(script2Run, StatementType.RenamePrimaryKeyConstraint);

            script.AddScriptStatement(scriptAddParents, targetTable, tableComparison);
        }

        private List<Comparison.Comparison> FindRenamablePrimaryKeyConstraints(Comparison.Comparison<ITable> tableComparison, ScriptingDirection direction)
        {
            return tableComparison.SubComparisons.Where(s => 
                    s.ComparisonObjectType == ComparisonObjectType.PrimaryKeyConstraint &&
                    s.Status() == DiffStatus.Different &&
                    s.Differences.Any(d => d.DifferenceProperty == DifferenceProperty.ConstraintName && d.Status == DiffStatus.Different))
                .ToList();
        }
    }
}
