/*
 * Adds a create statement, built with the scripting options, for each index the base planner lists
 * as to be created.
 */
using Comparison;
using DatabaseObjects;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning
{
    public class CreateIndexPlanner : Planner
    {
        public override void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions)
        {
            ObjectsToBeCreated<IIndex>(script).ForEach(c => {
                // Only one side holds a new index, so the non-null object is taken and registered
                // with its comparison.
                var obj = (c.XObject ?? c.YObject) as IIndex;
                var scriptStatement = new ScriptStatement(
                    new Scripting.Statements.Create.Index.CreateIndexStatement(scriptingOptions).Build(obj), 
                    StatementType.CreateIndex);
                
                script.AddScriptStatement(scriptStatement, obj, c);
                return;
            });
        }
    }
}
