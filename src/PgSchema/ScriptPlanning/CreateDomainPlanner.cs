/*
 * Adds a create statement, built with the scripting options, for each domain the base planner
 * lists as to be created.
 */
using Comparison;
using DatabaseObjects;
using Scripting.Statements.Create.Table;
using Scripting.Statements.Create.Domain;

namespace ScriptPlanning
{
    public class CreateDomainPlanner : Planner
    {
        public override void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions)
        {
            ObjectsToBeCreated<IDomain>(script).ForEach(c => {
                // A new domain exists on one side only, so the non-null object is taken and then
                // registered with its comparison.
                var obj = (c.XObject ?? c.YObject) as IDomain;
                var scriptStatement = new ScriptStatement(
                    new CreateDomainStatement(scriptingOptions).Build(obj), 
                    StatementType.CreateDomain);
                
                script.AddScriptStatement(scriptStatement, obj, c);
                return;
            });
        }
    }
}
