/*
 * Replaces a materialized view whose query differs by planning a drop of the target view followed
 * by a create from the source definition. Both statements are added to the script plan in that
 * order, with the drop registered against the target and the create against the source.
 */
using System.Linq;
using Comparison;
using DatabaseObjects;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning
{
    public class AlterMViewQueryPlanner : IAlterPlanner<IMaterializedView>
    {
        public void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions, Comparison<IMaterializedView> mViewComparison)
        {
            var diff=mViewComparison.Differences.FirstOrDefault(d=>d.DifferenceProperty == DifferenceProperty.Query);
            // Only a Query difference with status Different triggers work; a missing entry or any
            // other status leaves the script unchanged.
            if (diff is null || diff.Status !=DiffStatus.Different) return;

            var targetMView = script.Direction == ScriptingDirection.DeployingToY ? mViewComparison.Y : mViewComparison.X;

            var dropMViewStatement = new DropMaterializedViewStatement().Build(targetMView);
            var dropScriptStatement = new ScriptStatement(dropMViewStatement,StatementType.DropMaterializedView);
            script.AddScriptStatement(dropScriptStatement, targetMView, mViewComparison);
            
            // The create uses the source side, built with the given scripting options, so the
            // target ends up with the source's query.
            var sourceMView = script.Direction == ScriptingDirection.DeployingToY ? mViewComparison.X : mViewComparison.Y;
            var createMViewStatement = new Scripting.Statements.Create.MaterializedView.CreateMaterializedViewStatement(scriptingOptions).Build(sourceMView);
            var createScriptStatement = new ScriptStatement(createMViewStatement,StatementType.CreateMaterializedView);
            script.AddScriptStatement(createScriptStatement, sourceMView, mViewComparison);
        }
    }
}
