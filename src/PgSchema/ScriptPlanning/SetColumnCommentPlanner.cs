/*
 * Plans comment changes on a table's columns. For every column sub-comparison with a differing
 * Comment, it emits one set-comment statement and adds it to the plan with the column object and
 * its comparison.
 */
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
            var columnsWithDifferentComment = FindColumnsWithDifferentComment(tableComparison);

            // With no changed comments, the method returns before touching the table objects.
            if(columnsWithDifferentComment.Count == 0)
            {
                return;
            }

            // Deploying to Y targets Y's table and columns and copies X's comment; any other
            // direction targets X and copies Y's.
            ITable objectToCreateCommentOn = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.Y : tableComparison.X;

            foreach (var columnComparison in columnsWithDifferentComment)
            {
                INameable columnToCreateCommentOn = script.Direction == ScriptingDirection.DeployingToY ? columnComparison.YObject : columnComparison.XObject;
                // Example: the X column has comment id and the Y column has none; deploying to Y
                // sets the Y column's comment to id.
                string commentValue = script.Direction == ScriptingDirection.DeployingToY ? (columnComparison.XObject as IColumn).Comment : (columnComparison.YObject as IColumn).Comment;

                SetColumnCommentStatement statement = new SetColumnCommentStatement();

                // TableName and SchemaName come from the target table, while Name comes from the
                // target column.
                ScriptStatement scriptStatement = new ScriptStatement(statement.Build(new ColumnCommentDifference()
                {
                    Name = columnToCreateCommentOn.Name,
                    TableName = objectToCreateCommentOn.Name,
                    SchemaName = objectToCreateCommentOn.SchemaName,
                    Comment = commentValue
                }), StatementType.ObjectComment);
                script.AddScriptStatement(scriptStatement, columnToCreateCommentOn, columnComparison);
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
