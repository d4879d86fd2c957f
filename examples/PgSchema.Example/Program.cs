// The example: snapshot a database, write its scripts folder, and print the script that creates its objects on an empty database.
// Usage: dotnet run --project examples/PgSchema.Example -- "<connection string>" [output folder]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Comparison.Comparers;
using DatabaseObjects;
using Npgsql;
using Scout.DbSchema.Queries;
using ScriptPlanning;
using Scripting.Formatting;

if (args.Length < 1)
{
    Console.Error.WriteLine("Usage: PgSchema.Example \"<connection string>\" [output folder]");
    return 1;
}

using var connection = new NpgsqlConnection(args[0]);
connection.Open();

// 1. Snapshot the database into a catalog.
var catalog = new CatalogBuilder(new Queries(new SnapshotOptions()), new ObjectTypeFilterOptions())
    .Build(connection, Console.WriteLine);

// 2. Write its scripts folder: one file an object.
var output = new DirectoryInfo(args.Length > 1 ? args[1] : "scripts");
output.Create();
var folder = new ScriptsFolderCreator().Create(catalog, new ScriptsFolderOptions(), output, Console.WriteLine);
Console.WriteLine($"Scripts folder: {folder.Directory.FullName}");

// 3. Plan the deployment of its objects onto an empty database: every object is only in X.
Comparison.Comparison OnlyInX<T>(DatabaseObjectCreator<T> creator) where T : INameable =>
    new Comparison.Comparison<T> { X = creator.CreateObject(), Name = creator.Name, SchemaName = creator.SchemaName };

var comparisons = new List<Comparison.Comparison>();
comparisons.AddRange(DatabasesGetter.GetDatabases(catalog, new List<string>()).Select(d =>
    new Comparison.Comparison<Comparing.ComparableDatabaseObjects.Interfaces.IDatabase>
    {
        X = (Comparing.ComparableDatabaseObjects.Interfaces.IDatabase)d.CreateObject(), Name = d.Name, SchemaName = d.SchemaName
    }));
comparisons.AddRange(RolesGetter.GetRoles(catalog, new List<string>()).Select(OnlyInX));
comparisons.AddRange(SchemasGetter.GetSchemas(catalog, new List<string>()).Select(OnlyInX));
comparisons.AddRange(ExtensionsGetter.GetExtensions(catalog, new List<string>()).Select(OnlyInX));
comparisons.AddRange(EnumsGetter.GetEnums(catalog, new List<string>()).Select(OnlyInX));
comparisons.AddRange(DomainsGetter.GetDomains(catalog, new List<string>()).Select(OnlyInX));
comparisons.AddRange(MViewsGetter.GetMViews(catalog, new List<string>()).Select(OnlyInX));
comparisons.AddRange(IndexesGetter.GetIndexes(catalog, new List<string>()).Select(OnlyInX));
comparisons.AddRange(TriggersGetter.GetTriggers(catalog, new List<string>()).Select(OnlyInX));

var planners = new Planner[]
{
    new CreateDatabasePlanner(), new CreateRolePlanner(), new CreateSchemaPlanner(), new CreateExtensionPlanner(),
    new CreateEnumPlanner(), new CreateDomainPlanner(), new CreateMaterializedViewPlanner(), new CreateIndexPlanner(),
    new CreateTriggerPlanner()
};
var plan = new ScriptPlanner(planners).Plan(comparisons, ScriptingDirection.DeployingToY);
Console.WriteLine(new PgScriptFormatter().Format(plan).ScriptText());
return 0;
