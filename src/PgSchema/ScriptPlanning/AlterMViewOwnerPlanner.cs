/*
 * Plans an owner change for a materialized view found on both sides when the owners differ, taking
 * the new owner from the source side and naming the target view in the statement.
 */
using Comparison;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;
using ScriptPlanning.Interfaces;

namespace ScriptPlanning
{
    public class AlterMViewOwnerPlanner : IAlterPlanner<IMaterializedView>
    {
        public void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions, Comparison<IMaterializedView> mViewComparison)
        {
            // Equal owners, including both null, mean nothing is scripted.
            if (mViewComparison.X.Owner == mViewComparison.Y.Owner) return;

            var targetMView = script.Direction == ScriptingDirection.DeployingToY ? mViewComparison.Y : mViewComparison.X;
            // When deploying to Y the new owner is X's: X owned by app and Y by admin gives a
            // change to app on Y's view.
            var newOwner = script.Direction == ScriptingDirection.DeployingToY ? mViewComparison.X.Owner : mViewComparison.Y.Owner;
            var scriptStatement = new ScriptStatement(new AlterMaterializedViewOwnerStatement().Build(new MViewOwnerDifference
            {
                Name = targetMView.Name,
                SchemaName = targetMView.SchemaName,
                NewOwner = newOwner
            }),StatementType.AlterMaterializedViewOwner);

            script.AddScriptStatement(scriptStatement, targetMView, mViewComparison);
        }
    }
}
