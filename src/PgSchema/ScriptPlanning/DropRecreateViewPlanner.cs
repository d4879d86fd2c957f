/*
 * Rebuilds a view whose columns differ by planning a drop of the target view and then a create of
 * the source view, added as two statements in that order.
 */
using System.Linq;
using Comparison;
using DatabaseObjects;
using Scripting;
using ScriptPlanning.Interfaces;
using Scripting.Statements.Create.Table;
using Scripting.Statements.Create.Database;
using Comparison.Comparers.Cluster;
using Scripting.Statements.Alter.Table;

namespace ScriptPlanning
{
    public class DropRecreateViewPlanner : IAlterPlanner<IView>
    {
        public void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions, Comparison<IView> viewComparison)
        {
            var columns = viewComparison.SubComparisons.Where(s => s.ComparisonObjectType == ComparisonObjectType.Column);
            // Returns when the view has no column comparisons or all of them are Identical; any
            // column with another status leads to the rebuild.
            if (columns.Count() == 0 || columns.All(s => s.Status() == DiffStatus.Identical)) return;
            
            var targetView = script.Direction == ScriptingDirection.DeployingToY ? viewComparison.Y : viewComparison.X;
            var sourceView = script.Direction == ScriptingDirection.DeployingToY ? viewComparison.X : viewComparison.Y;

            // The drop is built from the target view using the VIEW keyword, so it removes the
            // definition that currently exists.
            var dropViewStatement = new ScriptStatement(new DropObjectStatement<IView>(KeyWords.VIEW).Build(targetView), StatementType.DropView);
            script.AddScriptStatement(dropViewStatement, sourceView, viewComparison);

            // The create comes from the source definition with the given scripting options and is
            // added after the drop.
            var createViewStatement = new ScriptStatement(new Scripting.Statements.Create.View.CreateViewStatement(scriptingOptions, false).Build(sourceView), StatementType.CreateView);
            script.AddScriptStatement(createViewStatement, sourceView, viewComparison);       
        }
    }
}
