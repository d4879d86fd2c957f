/*
 * Adds a create statement for each role the base planner lists as to be created; this builder
 * takes no scripting options.
 */
using Comparison;
using DatabaseObjects;
using Scripting.Statements.Create.Table;
using Scripting.Statements.Create.Role;

namespace ScriptPlanning
{
    public class CreateRolePlanner : Planner
    {
        public override void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions)
        {
            ObjectsToBeCreated<IRole>(script).ForEach(c => {
                // Only one side holds a new role, so the non-null object is scripted and
                // registered with its comparison.
                var obj = (c.XObject ?? c.YObject) as IRole;
                var scriptStatement = new ScriptStatement(
                    new CreateRoleStatement().Build(obj), 
                    StatementType.CreateRole);
                
                script.AddScriptStatement(scriptStatement, obj, c);
                return;
            });
        }
    }
}
