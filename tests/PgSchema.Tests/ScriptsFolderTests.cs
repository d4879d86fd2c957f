/*
 * Checks that the scripts folder written from the fixture snapshot can rebuild the database. The
 * test writes the folder into a temporary directory and checks the role, tablespace and database
 * scripts by their text. It then replays the per-kind scripts into an empty database through
 * Replay, snapshots that copy, and compares the sorted names that ObjectNames collects from both
 * catalogs. Last, it writes again into the same directory with only the public schema selected.
 * FixtureSnapshot is shared by the class, so the fixture database is built once for all its tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Catalogs;
using Npgsql;
using ScriptPlanning;
using Xunit;

namespace PgSchema.Tests
{
    public class ScriptsFolderTests : IClassFixture<FixtureSnapshot>
    {
        /// <summary>The kinds' folders in an order that lets each script find what it uses.</summary>
        private static readonly string[] ReplayOrder =
        {
            "schemas", "extensions", "foreign_data_wrappers", "foreign_servers", "user_mappings", "collations",
            "enums", "types", "domains", "ranges", "functions", "procedures", "access_methods", "sequences", "tables", "foreign_tables", "views", "mviews",
            "indexes", "triggers", "aggregates", "operators", "operator_families", "casts", "conversions", "text_search_templates",
            "text_search_parsers", "text_search_dictionaries", "text_search_configurations", "statistics", "policies", "publications",
            "subscriptions", "event_triggers"
        };

        private readonly FixtureSnapshot fixture;

        public ScriptsFolderTests(FixtureSnapshot fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ScriptsFolderRecreatesTheDatabase()
        {
            using var output = new TemporaryDirectory();
            // The creator writes into a subfolder named after the source database, which is why
            // folder is built from the database name.
            var result = new ScriptsFolderCreator().Create(fixture.Catalog, new ScriptsFolderOptions(), output.Directory);
            var folder = Path.Combine(output.Directory.FullName, fixture.Database.Name);

            Assert.True(result.Success);
            Assert.Contains("CREATE ROLE fixture_role", File.ReadAllText(Path.Combine(folder, "roles", "fixture_role.sql")));
            Assert.Contains("CREATE TABLESPACE fixture_space", File.ReadAllText(Path.Combine(folder, "tablespaces", "fixture_space.sql")));
            // The database script sits at the root of that subfolder, beside the per-kind folders.
            Assert.Contains("CREATE DATABASE " + fixture.Database.Name, File.ReadAllText(Path.Combine(folder, fixture.Database.Name + ".sql")));

            // fixture.sql is not run on this database, so every object in the later snapshot has
            // to come from the replayed scripts. Roles, tablespaces and the database script are
            // not in ReplayOrder, so Replay never runs them.
            using var copy = new TestDatabase(withFixture: false);
            var failures = Replay(folder, copy);
            // Joining the failures into the message lists each script that never ran, with its
            // server error.
            Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));

            var recreated = Snapshots.Take(copy);
            // Both sides are sorted lists, so order does not matter, but a missing, extra or
            // doubled object fails the test.
            Assert.Equal(ObjectNames(fixture.Catalog), ObjectNames(recreated));

            var publicOnly = new ScriptsFolderOptions();
            publicOnly.SchemaNames.Add("public");
            new ScriptsFolderCreator().Create(fixture.Catalog, publicOnly, output.Directory);
            // GetFileSystemEntries lists subfolders too, so after the second run no file or
            // subfolder of any other schema from the first run may remain.
            Assert.Equal(new[] { "public.sql" }, Directory.GetFileSystemEntries(Path.Combine(folder, "schemas")).Select(Path.GetFileName));
        }

        /// <summary>
        /// Runs the scripts kind by kind in ReplayOrder on one connection. It returns "relative
        /// path: server message" for each script that still fails when its kind can make no more
        /// progress.
        /// </summary>
        private static List<string> Replay(string folder, TestDatabase database)
        {
            var failures = new List<string>();
            using var connection = database.Open();
            // With function bodies unchecked, CREATE FUNCTION does not fail on a body that names
            // an object made by a later kind.
            new NpgsqlCommand("SET check_function_bodies = false", connection).ExecuteNonQuery();
            foreach (var kind in ReplayOrder)
            {
                // Schema scripts are the .sql files directly in schemas. Every other kind is
                // gathered from schemas/<schema>/<kind> of each schema and then from the top-level
                // <kind> folder.
                var files = kind == "schemas"
                    ? Directory.GetFiles(Path.Combine(folder, "schemas"), "*.sql")
                    : Directory.GetDirectories(Path.Combine(folder, "schemas")).SelectMany(s => Files(Path.Combine(s, kind)))
                        .Concat(Files(Path.Combine(folder, kind)));
                // Scripts of one kind may use each other (a foreign key, a parent table): run again what failed while some succeed.
                var pending = files.OrderBy(f => f, StringComparer.Ordinal).ToList();
                // Cleared at the start of each round, so after the loop it holds only the last
                // round's failures.
                var errors = new Dictionary<string, string>();
                while (pending.Count > 0)
                {
                    errors.Clear();
                    foreach (var file in pending)
                    {
                        try
                        {
                            new NpgsqlCommand(File.ReadAllText(file), connection).ExecuteNonQuery();
                        }
                        catch (PostgresException e)
                        {
                            errors[file] = e.MessageText;
                        }
                    }
                    // No script succeeded this round, so another round would fail the same way,
                    // and this round's errors are reported.
                    if (errors.Count == pending.Count)
                    {
                        break;
                    }
                    // Example: pending is [A, B, C] and A needs B. Round one: A fails, B and C
                    // succeed, so pending becomes [A]. Round two: A succeeds, errors is empty, and
                    // the loop ends with nothing to report.
                    pending = errors.Keys.ToList();
                }
                failures.AddRange(errors.Select(e => $"{Path.GetRelativePath(folder, e.Key)}: {e.Value}"));
            }
            return failures;
        }

        /// <summary>
        /// Yields no files rather than throwing when a schema has no folder for this kind.
        /// </summary>
        private static IEnumerable<string> Files(string directory)
        {
            return Directory.Exists(directory) ? Directory.GetFiles(directory, "*.sql") : Enumerable.Empty<string>();
        }

        /// <summary>Every object that a getter names, by kind, outside what lives across the whole server.</summary>
        private static List<string> ObjectNames(PgCatalog catalog)
        {
            // Keys each object as "kind schema.name", so the same name under two kinds stays
            // distinct.
            IEnumerable<string> Names<T>(string kind, List<Comparison.Comparers.DatabaseObjectCreator<T>> creators) =>
                creators.Select(c => $"{kind} {c.SchemaName}.{c.Name}");

            // Each getter gets the catalog and an empty list. The results are flattened and sorted
            // ordinally, with duplicates kept.
            return new[]
            {
                Names("schema", SchemasGetter.GetSchemas(catalog, new List<string>())),
                Names("table", TablesGetter.GetTables(catalog, new List<string>())),
                Names("function", FunctionsGetter.GetFunctions(catalog, new List<string>())),
                Names("procedure", ProceduresGetter.GetProcedures(catalog, new List<string>())),
                Names("view", ViewsGetter.GetViews(catalog, new List<string>())),
                Names("index", IndexesGetter.GetIndexes(catalog, new List<string>())),
                Names("type", CompositeTypesGetter.GetTypes(catalog, new List<string>())),
                Names("domain", DomainsGetter.GetDomains(catalog, new List<string>())),
                Names("enum", EnumsGetter.GetEnums(catalog, new List<string>())),
                Names("mview", MViewsGetter.GetMViews(catalog, new List<string>())),
                Names("trigger", TriggersGetter.GetTriggers(catalog, new List<string>())),
                Names("access method", AccessMethodsGetter.GetAccessMethods(catalog, new List<string>())),
                Names("aggregate", AggregatesGetter.GetAggregates(catalog, new List<string>())),
                Names("collation", CollationsGetter.GetCollations(catalog, new List<string>())),
                Names("conversion", ConversionsGetter.GetConversions(catalog, new List<string>())),
                Names("foreign table", ForeignTablesGetter.GetForeignTables(catalog, new List<string>())),
                Names("operator", OperatorsGetter.GetOperators(catalog, new List<string>())),
                Names("operator family", OperatorFamiliesGetter.GetOperatorFamilies(catalog, new List<string>())),
                Names("policy", PoliciesGetter.GetPolicies(catalog, new List<string>())),
                Names("sequence", SequencesGetter.GetSequences(catalog, new List<string>())),
                Names("statistics", StatisticsGetter.GetStatistics(catalog, new List<string>())),
                Names("ts configuration", TextSearchConfigurationsGetter.GetTextSearchConfigurations(catalog, new List<string>())),
                Names("ts dictionary", TextSearchDictionariesGetter.GetTextSearchDictionaries(catalog, new List<string>())),
                Names("ts parser", TextSearchParsersGetter.GetTextSearchParsers(catalog, new List<string>())),
                Names("ts template", TextSearchTemplatesGetter.GetTextSearchTemplates(catalog, new List<string>())),
                Names("cast", CastsGetter.GetCasts(catalog, new List<string>())),
                Names("user mapping", UserMappingsGetter.GetUserMappings(catalog, new List<string>())),
                Names("publication", PublicationsGetter.GetPublications(catalog, new List<string>())),
                Names("event trigger", EventTriggersGetter.GetEventTriggers(catalog, new List<string>())),
                Names("extension", ExtensionsGetter.GetExtensions(catalog, new List<string>())),
                Names("fdw", ForeignDataWrappersGetter.GetForeignDataWrappers(catalog, new List<string>())),
                Names("server", ForeignServersGetter.GetForeignServers(catalog, new List<string>())),
                Names("range", RangeGetter.GetRanges(catalog, new List<string>())),
            }.SelectMany(n => n).OrderBy(n => n, StringComparer.Ordinal).ToList();
        }
    }

    public sealed class TemporaryDirectory : IDisposable
    {
        /// <summary>
        /// The initializer creates a uniquely named directory under the temp path when the object
        /// is built, and Dispose deletes it with everything inside.
        /// </summary>
        public DirectoryInfo Directory { get; } = System.IO.Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pgschema_" + Guid.NewGuid().ToString("N")));

        public void Dispose() => Directory.Delete(true);
    }
}
