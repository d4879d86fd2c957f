/*
 * Adds a create statement for each trigger the base planner lists as to be created; this builder
 * takes no scripting options.
 */
using Comparison;
using DatabaseObjects;
using Scripting.Statements.Create.Table;
using Scripting.Statements.Create.Trigger;

namespace ScriptPlanning
{
    public class CreateTriggerPlanner : Planner
    {
        public override void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions)
        {
            ObjectsToBeCreated<ITrigger>(script).ForEach(c => {
                // Only one side holds a new trigger, so the non-null object is scripted and
                // registered with its comparison.
                var obj = (c.XObject ?? c.YObject) as ITrigger;
                var scriptStatement = new ScriptStatement(
                    new CreateTriggerStatement().Build(obj), 
                    StatementType.CreateTrigger);
                
                script.AddScriptStatement(scriptStatement, obj, c);
                return;
            });
        }
    }
}
