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
            var enums = ObjectsToBeCreated<IDatabase>(script);
            foreach (var enumComparison in enums)
            {
                IDatabase obj = ((enumComparison.XObject ?? enumComparison.YObject) as IDatabase);
                var scriptableDatabase = new ScriptableDatabase(obj) { Name = obj.Name, Comment = obj.Comment, Privileges = obj.Privileges };
                var statement = new CreateDatabaseStatement();   
                script.AddScriptStatement(
                    new ScriptStatement(statement.Build(scriptableDatabase), StatementType.CreateDatabase),
                    obj, enumComparison
                );
            }
        }
    }
}
