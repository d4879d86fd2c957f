/*
 * Scripts a create statement for each database that the base planner reports as to be created. The
 * database from whichever side holds it is wrapped in a scriptable form carrying its name, comment
 * and privileges.
 */
using Comparison;
using Comparison.Comparers.Cluster;
using Scripting.Statements.Create.Table;
using Scripting.Statements.Create.Database;
using Comparing.ComparableDatabaseObjects.Interfaces;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public class CreateDatabasePlanner : Planner
    {
        public override void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions)
        {
            var databases = ObjectsToBeCreated<IDatabase>(script);
            foreach (var databaseComparison in databases)
            {
                // A database that is to be created exists on one side only, so the non-null side
                // is used.
                IDatabase obj = ((databaseComparison.XObject ?? databaseComparison.YObject) as IDatabase);
                var scriptableDatabase = new ScriptableDatabase(obj) { Name = obj.Name, Comment = obj.Comment, Privileges = obj.Privileges };
                var statement = new CreateDatabaseStatement();   
                script.AddScriptStatement(
                    new ScriptStatement(statement.Build(scriptableDatabase), StatementType.CreateDatabase),
                    obj, databaseComparison
                );
            }
        }
    }
}
