/*
 * Adds a create statement, built with the scripting options, for each enum the base planner lists
 * as to be created.
 */
using Comparison;
using DatabaseObjects;
using Scripting.Statements.Create.Table;
using Scripting.Statements.Create.Type;

namespace ScriptPlanning
{
    public class CreateEnumPlanner : Planner
    {
        public override void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions)
        {
            ObjectsToBeCreated<IEnum>(script).ForEach(c => {
                // Only one side holds a new enum, so the non-null object is used and registered
                // against its comparison.
                var obj = (c.XObject ?? c.YObject) as IEnum;
                var scriptStatement = new ScriptStatement(
                    new CreateEnumStatement(scriptingOptions).Build(obj), 
                    StatementType.CreateEnum);
                
                script.AddScriptStatement(scriptStatement, obj, c);
                return;
            });
        }
    }
}
