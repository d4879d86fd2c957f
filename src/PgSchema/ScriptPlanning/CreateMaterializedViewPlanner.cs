/*
 * Adds a create statement, built with the scripting options, for each materialized view the base
 * planner lists as to be created.
 */
using Comparison;
using DatabaseObjects;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning
{
    public class CreateMaterializedViewPlanner : Planner
    {
        public override void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions)
        {
            ObjectsToBeCreated<IMaterializedView>(script).ForEach(c => {
                // A new materialized view exists on one side only, so the non-null object is used
                // and registered with its comparison.
                var obj = (c.XObject ?? c.YObject) as IMaterializedView;
                var scriptStatement = new ScriptStatement(
                    new Scripting.Statements.Create.MaterializedView.CreateMaterializedViewStatement(scriptingOptions).Build(obj), 
                    StatementType.CreateMaterializedView);
                
                script.AddScriptStatement(scriptStatement, obj, c);
                return;
            });
        }
    }
}
