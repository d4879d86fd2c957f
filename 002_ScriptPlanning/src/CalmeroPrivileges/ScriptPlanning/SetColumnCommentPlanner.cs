using Scripting.Differences.Interfaces;
using System.Collections.Generic;
using System.Linq;
using Comparison;
using Comparison.Comparers.Cluster;
using DatabaseObjects;
using Scripting;
using Scripting.Statements;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning
{
    public class SetColumnCommentPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            var differentColumnComment = FindColumnsWithDifferentComment(tableComparison);

            if(differentColumnComment.Count == 0)
            {
                return;
            }

            ITable objectToCreateCommentOn = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.Y : tableComparison.X;

            foreach (var columnComment in differentColumnComment)
            {
                INameable columnToCreateCommentOn = script.Direction == ScriptingDirection.DeployingToY ? columnComment.YObject : columnComment.XObject;
                string commentValue = script.Direction == ScriptingDirection.DeployingToY ? (columnComment.XObject as IColumn).Comment : (columnComment.YObject as IColumn).Comment;

                SetColumnCommentStatement statement = new SetColumnCommentStatement();

                ScriptStatement scriptStatement = new ScriptStatement(statement.Build(new ColumnCommentDifference()
                {
                    Name = columnToCreateCommentOn.Name,
                    TableName = objectToCreateCommentOn.Name,
                    SchemaName = objectToCreateCommentOn.SchemaName,
                    Comment = commentValue
                }), StatementType.ObjectComment);
                script.AddScriptStatement(scriptStatement, columnToCreateCommentOn, columnComment);
            }
        }

        private List<Comparison.Comparison> FindColumnsWithDifferentComment(Comparison<ITable> tableComparison)
        {
            return tableComparison.SubComparisons
                .Where(s => s.ComparisonObjectType == ComparisonObjectType.Column &&
            s.Differences.Any(d => d.DifferenceProperty == DifferenceProperty.Comment &&
            d.Status == DiffStatus.Different))
                .ToList();
        }
    }
}
