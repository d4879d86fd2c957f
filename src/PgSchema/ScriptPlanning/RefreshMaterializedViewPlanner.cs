/*
 * Plans a refresh statement for a materialized view when its WithData setting differs between the
 * sides, passing the source side's WithData value for the target view.
 */
using Comparison;
using DatabaseObjects;
using Scripting.Statements.Create.Table;
using ScriptPlanning.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Differences.Interfaces;

namespace ScriptPlanning
{
    public class RefreshMaterializedViewPlanner : IAlterPlanner<IMaterializedView>
    {
        public void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions, Comparison<IMaterializedView> mViewComparison)
        {
            // Equal WithData flags mean nothing is scripted.
            if (mViewComparison.X.WithData == mViewComparison.Y.WithData) return;

            var targetMView = script.Direction == ScriptingDirection.DeployingToY ? mViewComparison.Y : mViewComparison.X;
            // Deploying to Y takes X's value: X true and Y false gives a refresh of Y's view with
            // true.
            var withData = script.Direction == ScriptingDirection.DeployingToY ? mViewComparison.X.WithData : mViewComparison.Y.WithData;
            var scriptStatement = new ScriptStatement(new RefreshMaterializedViewStatement().Build(new MviewWithDataDifference
            {
                Name = targetMView.Name,
                SchemaName = targetMView.SchemaName,
                NewWithDataValue = withData
            }),StatementType.RefreshMaterializedView);

            script.AddScriptStatement(scriptStatement, targetMView, mViewComparison);
        }
    }
}
