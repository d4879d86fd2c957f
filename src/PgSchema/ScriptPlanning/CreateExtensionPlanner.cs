/*
 * Adds a create statement for each extension the base planner lists as to be created; this builder
 * takes no scripting options.
 */
using Comparison;
using DatabaseObjects;
using Scripting.Statements.Create.Table;
using Scripting.Statements.Create.Extension;

namespace ScriptPlanning
{    
    public class CreateExtensionPlanner : Planner
    {
        public override void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions)
        {
            ObjectsToBeCreated<IExtension>(script).ForEach(c => {
                // A new extension exists on one side only, so the non-null object is scripted and
                // registered with its comparison.
                var obj = (c.XObject ?? c.YObject) as IExtension;
                var scriptStatement = new ScriptStatement(
                    new CreateExtensionStatement().Build(obj), 
                    StatementType.CreateExtension);
                
                script.AddScriptStatement(scriptStatement, obj, c);
                return;
            });
        }
    }
}
