/*
 * Plans a comment change on the table itself, emitting one set-comment statement with object type
 * TABLE when the two sides' comments differ.
 */
using Scripting.Differences.Interfaces;
using Comparison;
using DatabaseObjects;
using Scripting;
using Scripting.Statements;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning
{
    public class SetCommentPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            // Uses string equality, so two null comments also count as equal and nothing is
            // planned; a null on one side only does produce a statement.
            if (tableComparison.X.Comment == tableComparison.Y.Comment)
            {
                return;
            }

            // As with column comments, deploying to Y writes X's comment onto Y; otherwise Y's
            // comment is written onto X.
            ITable objectToCreateCommentOn = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.Y : tableComparison.X;
            string commentValue = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.X.Comment : tableComparison.Y.Comment;

            SetCommentStatement statement = new SetCommentStatement();

            ScriptStatement scriptStatement = new ScriptStatement(statement.Build(new CommentDifference()
            {
                Name = objectToCreateCommentOn.Name,
                SchemaName = objectToCreateCommentOn.SchemaName,
                Comment = commentValue,
                ObjectType = KeyWords.TABLE
            }), StatementType.ObjectComment);
            script.AddScriptStatement(scriptStatement, objectToCreateCommentOn, tableComparison);
        }
    }
}
