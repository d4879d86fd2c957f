/*
 * Adds a create statement, built with the scripting options, for each schema the base planner
 * lists as to be created.
 */
using Comparison;
using DatabaseObjects;
using Scripting.Statements.Create.Table;
using Scripting.Statements.Create.Schema;

namespace ScriptPlanning
{
    public class CreateSchemaPlanner : Planner
    {   
        public override void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions)
        {
            ObjectsToBeCreated<ISchema>(script).ForEach(c => {
                // A new schema exists on one side only, so the non-null object is taken and
                // registered with its comparison.
                var obj = (c.XObject ?? c.YObject) as ISchema;
                var scriptStatement = new ScriptStatement(
                    new CreateSchemaStatement(scriptingOptions).Build(obj), 
                    StatementType.CreateSchema);
                
                script.AddScriptStatement(scriptStatement, obj, c);
                return;
            });
        }
    }
}
