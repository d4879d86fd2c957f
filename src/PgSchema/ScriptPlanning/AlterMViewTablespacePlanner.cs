/*
 * Plans a tablespace move for a materialized view whose tablespace differs between the two sides,
 * taking the new tablespace from the source side and naming the target view in the statement.
 */
using Comparison;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;
using ScriptPlanning.Interfaces;

namespace ScriptPlanning
{
    public class AlterMViewTablespacePlanner : IAlterPlanner<IMaterializedView>
    {
        public void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions, Comparison<IMaterializedView> mViewComparison)
        {
            // Equal tablespaces, including both unset, produce no statement.
            if (mViewComparison.X.Tablespace== mViewComparison.Y.Tablespace) return;

            var targetMView = script.Direction == ScriptingDirection.DeployingToY ? mViewComparison.Y : mViewComparison.X;
            // Direction picks the source: deploying to Y moves Y's view into X's tablespace, and
            // the other direction does the reverse.
            var newTablespace = script.Direction == ScriptingDirection.DeployingToY ? mViewComparison.X.Tablespace : mViewComparison.Y.Tablespace;
            var scriptStatement = new ScriptStatement(new AlterMaterializedViewTablespaceStatement().Build(new MViewTablespaceDifference
            {
                Name = targetMView.Name,
                SchemaName = targetMView.SchemaName,
                NewTablespace = newTablespace
            }),StatementType.AlterMaterializedViewTablespace);

            script.AddScriptStatement(scriptStatement, targetMView, mViewComparison);
        }
    }
}
