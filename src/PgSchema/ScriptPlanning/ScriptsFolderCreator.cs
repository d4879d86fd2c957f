/*
 * Exports a whole catalog as a folder of create scripts, one subfolder tree per database. The
 * constructor fixes an ordered list of per-kind creators. Each creator pairs an object getter, a
 * rule mapping an object to its relative folder, and a progress message. Create replaces any
 * existing folder named after the current database, then runs the creators one by one into it. It
 * checks for cancellation before each creator and, on cancel, removes the whole folder.
 * Schema-scoped kinds go under schemas/<schema>/<kind>, while cluster-wide kinds use a fixed
 * top-level folder.
 */
using Catalogs;
using DatabaseObjects;
using Scripting.Formatting;
using Scripting.ParseTree.Utils;
using Comparison.Comparers;
using System;
using System.Collections.Generic;
using System.IO;
using Scripting.Statements.Create.Aggregate;
using Scripting.Statements.Create.Cast;
using Scripting.Statements.Create.Collation;
using Scripting.Statements.Create.Conversion;
using Scripting.Statements.Create.DataWrapper;
using Scripting.Statements.Create.Domain;
using Scripting.Statements.Create.EventTrigger;
using Scripting.Statements.Create.Extension;
using Scripting.Statements.Create.ForeignServer;
using Scripting.Statements.Create.Function;
using Scripting.Statements.Create.Index;
using Scripting.Statements.Create.MaterializedView;
using Scripting.Statements.Create.MaterializedView.MaterializedViewDefinition;
using Scripting.Statements.Create.Operator;
using Scripting.Statements.Create.OperatorFamily;
using Scripting.Statements.Create.Policy;
using Scripting.Statements.Create.Procedure;
using Scripting.Statements.Create.Publication;
using Scripting.Statements.Create.Role;
using Scripting.Statements.Create.Schema;
using Scripting.Statements.Create.Sequence;
using Scripting.Statements.Create.Statistics;
using Scripting.Statements.Create.Subscription;
using Scripting.Statements.Create.Table;
using Scripting.Statements.Create.Tablespace;
using Scripting.Statements.Create.TextSearchConfiguration;
using Scripting.Statements.Create.TextSearchDictionary;
using Scripting.Statements.Create.TextSearchParser;
using Scripting.Statements.Create.TextSearchTemplate;
using Scripting.Statements.Create.Trigger;
using Scripting.Statements.Create.Type;
using Scripting.Statements.Create.UserMapping;
using Scripting.Statements.Create.View;
using Scripting.Statements.Create.View.ViewDefinition;
using ScriptableDatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public class ScriptsFolderCreator
    {
        /// <summary>
        /// The list order is the order in which object kinds are written and reported, and between
        /// which cancellation is checked.
        /// </summary>
        private List<IObjectScriptsFolderCreator> ObjectFileCreators { get; set; }

        public ScriptsFolderCreator()
        {
            ObjectFileCreators = new List<IObjectScriptsFolderCreator>()
            {
                new ObjectScriptsFolderCreator<IDatabase>((pg, schemaNames) =>  DatabasesGetter.GetDatabases(pg, schemaNames), o =>
                {
                    // An empty string makes the database script land directly in the database
                    // folder root, not in a subfolder.
                    return "";
                }, "Saving databases"),
                new ObjectScriptsFolderCreator<IRole>((pg, schemaNames) => RolesGetter.GetRoles(pg, schemaNames), o =>
                {
                    // Roles are not tied to a schema, so they all share one fixed folder.
                    return "roles";
                }, "Saving roles"),
                new ObjectScriptsFolderCreator<ITable>((pg, schemaNames) => TablesGetter.GetTables(pg, schemaNames), o =>
                {
                    // Tables of schema public end up in schemas/public/tables/<table>.sql.
                    return GetObjectSubDirectory(o, "tables");
                }, "Saving tables"),
                new ObjectScriptsFolderCreator<IFunction>((pg, schemaNames) =>  FunctionsGetter.GetFunctions(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "functions");
                }, "Saving functions"),
                new ObjectScriptsFolderCreator<IFunction>((pg, schemaNames) =>  ProceduresGetter.GetProcedures(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "procedures");
                }, "Saving procedures"),
                new ObjectScriptsFolderCreator<IView>((pg, schemaNames) =>  ViewsGetter.GetViews(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "views");
                }, "Saving views"),
                new ObjectScriptsFolderCreator<IIndex>((pg, schemaNames) =>  IndexesGetter.GetIndexes(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "indexes");
                }, "Saving indexes"),
                new ObjectScriptsFolderCreator<ICompositeType>((pg, schemaNames) =>  CompositeTypesGetter.GetTypes(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "types");
                }, "Saving types"),
                new ObjectScriptsFolderCreator<IDomain>((pg, schemaNames) =>  DomainsGetter.GetDomains(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "domains");
                }, "Saving domains"),
                new ObjectScriptsFolderCreator<IEnum>((pg, schemaNames) =>  EnumsGetter.GetEnums(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "enums");
                }, "Saving enums"),
                new ObjectScriptsFolderCreator<IMaterializedView>((pg, schemaNames) =>  MViewsGetter.GetMViews(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "mviews");
                }, "Saving materialized views"),
                new ObjectScriptsFolderCreator<ITrigger>((pg, schemaNames) =>  TriggersGetter.GetTriggers(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "triggers");
                }, "Saving triggers"),
                new ObjectScriptsFolderCreator<IAccessMethod>((pg, schemaNames) =>  AccessMethodsGetter.GetAccessMethods(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "access_methods");
                }, "Saving access methods"),
                new ObjectScriptsFolderCreator<IAggregate>((pg, schemaNames) =>  AggregatesGetter.GetAggregates(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "aggregates");
                }, "Saving aggregates"),
                new ObjectScriptsFolderCreator<ICollation>((pg, schemaNames) =>  CollationsGetter.GetCollations(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "collations");
                }, "Saving collations"),
                new ObjectScriptsFolderCreator<IConversion>((pg, schemaNames) =>  ConversionsGetter.GetConversions(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "conversions");
                }, "Saving conversions"),
                new ObjectScriptsFolderCreator<IForeignTable>((pg, schemaNames) =>  ForeignTablesGetter.GetForeignTables(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "foreign_tables");
                }, "Saving foreign tables"),
                new ObjectScriptsFolderCreator<IOperator>((pg, schemaNames) =>  OperatorsGetter.GetOperators(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "operators");
                }, "Saving operators"),
                new ObjectScriptsFolderCreator<IOperatorFamily>((pg, schemaNames) =>  OperatorFamiliesGetter.GetOperatorFamilies(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "operator_families");
                }, "Saving operator families"),
                new ObjectScriptsFolderCreator<IPolicy>((pg, schemaNames) =>  PoliciesGetter.GetPolicies(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "policies");
                }, "Saving policies"),
                new ObjectScriptsFolderCreator<ISequence>((pg, schemaNames) =>  SequencesGetter.GetSequences(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "sequences");
                }, "Saving sequences"),
                new ObjectScriptsFolderCreator<IStatistics>((pg, schemaNames) =>  StatisticsGetter.GetStatistics(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "statistics");
                }, "Saving statistics"),
                new ObjectScriptsFolderCreator<ITextSearchConfiguration>((pg, schemaNames) =>  TextSearchConfigurationsGetter.GetTextSearchConfigurations(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "text_search_configurations");
                }, "Saving text search configurations"),
                new ObjectScriptsFolderCreator<ITextSearchDictionary>((pg, schemaNames) =>  TextSearchDictionariesGetter.GetTextSearchDictionaries(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "text_search_dictionaries");
                }, "Saving text search dictionaries"),
                new ObjectScriptsFolderCreator<ITextSearchParser>((pg, schemaNames) =>  TextSearchParsersGetter.GetTextSearchParsers(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "text_search_parsers");
                }, "Saving text search parsers"),
                new ObjectScriptsFolderCreator<ITextSearchTemplate>((pg, schemaNames) =>  TextSearchTemplatesGetter.GetTextSearchTemplates(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "text_search_templates");
                }, "Saving text search templates"),
                new ObjectScriptsFolderCreator<ICast>((pg, schemaNames) => CastsGetter.GetCasts(pg, schemaNames), o =>
                {
                    // Casts and the kinds after them, except ranges, use a fixed folder with no
                    // schema level.
                    return "casts";
                }, "Saving casts"),
                new ObjectScriptsFolderCreator<IUserMapping>((pg, schemaNames) =>  UserMappingsGetter.GetUserMappings(pg, schemaNames), o =>
                {
                    return "user_mappings";
                }, "Saving user mappings"),
                new ObjectScriptsFolderCreator<ITableSpace>((pg, schemaNames) => TablespacesGetter.GetTablespaces(pg, schemaNames), o =>
                {
                    return "tablespaces";
                }, "Saving tablespaces"),
                new ObjectScriptsFolderCreator<IPublication>((pg, schemaNames) => PublicationsGetter.GetPublications(pg, schemaNames), o =>
                {
                    return "publications";
                }, "Saving publications"),
                new ObjectScriptsFolderCreator<ISubscription>((pg, schemaNames) =>  SubscriptionsGetter.GetSubscriptions(pg, schemaNames), o =>
                {
                    return "subscriptions";
                }, "Saving subscriptions"),
                new ObjectScriptsFolderCreator<IEventTrigger>((pg, schemaNames) => EventTriggersGetter.GetEventTriggers(pg, schemaNames), o =>
                {
                    return "event_triggers";
                }, "Saving event triggers"),
                new ObjectScriptsFolderCreator<IExtension>((pg, schemaNames) => ExtensionsGetter.GetExtensions(pg, schemaNames), o =>
                {
                    return "extensions";
                }, "Saving extensions"),
                new ObjectScriptsFolderCreator<IForeignDataWrapper>((pg, schemaNames) => ForeignDataWrappersGetter.GetForeignDataWrappers(pg, schemaNames), o =>
                {
                    return "foreign_data_wrappers";
                }, "Saving foreign data wrappers"),
                new ObjectScriptsFolderCreator<IForeignServer>((pg, schemaNames) => ForeignServersGetter.GetForeignServers(pg, schemaNames), o =>
                {
                    return "foreign_servers";
                }, "Saving foreign servers"),
                new ObjectScriptsFolderCreator<ISchema>((pg, schemaNames) => SchemasGetter.GetSchemas(pg, schemaNames), o =>
                {
                    // Schema scripts sit in the same schemas folder as the per-schema subfolders,
                    // for example schemas/public.sql next to schemas/public/tables.
                    return "schemas";
                }, "Saving schemas"),
                new ObjectScriptsFolderCreator<IRange>((pg, schemaNames) => RangeGetter.GetRanges(pg, schemaNames), o =>
                {
                    return GetObjectSubDirectory(o, "ranges");
                }, "Saving ranges"),
            };
        }


        /// <summary>
        /// Success is false only when the run was cancelled. Directory always points at the
        /// database folder path, even after that folder has been deleted on cancel.
        /// </summary>
        public struct ScriptsFolderCreateResult
        {
            public bool Success { get; set; }
            public DirectoryInfo Directory { get; set; }
        }

        /// <summary>
        /// Null reporter and cancel callbacks default to a no-op and to never cancelling.
        /// </summary>
        public ScriptsFolderCreateResult Create(PgCatalog pgCatalog, ScriptsFolderOptions scriptsFolderOptions, DirectoryInfo outputDirectory, Action<string> progressReporter = null, Func<bool> shouldCancel = null)
        {
            progressReporter = progressReporter ?? (s => { });
            shouldCancel = shouldCancel ?? (() => false);
            
            // The database name is resolved under outputDirectory and checked before anything is
            // deleted. A name that would resolve outside it throws instead.
            var createdDatabaseFolderPath = GetPathInsideDirectory(outputDirectory, pgCatalog.CurrentDatabaseName);
            // Clears the output of an earlier run, so files for objects that no longer exist do
            // not remain.
            if(Directory.Exists(createdDatabaseFolderPath))
                Directory.Delete(createdDatabaseFolderPath, true);
            var createdDatabaseFolder = outputDirectory.CreateSubdirectory(pgCatalog.CurrentDatabaseName);
            foreach (var fileCreator in ObjectFileCreators)
            {
                // Cancellation is only seen between creators. A creator that has started writes
                // all of its files before the next check.
                if (shouldCancel() == true)
                {
                    // Deletes everything written so far, including output from creators that
                    // already finished.
                    Directory.Delete(createdDatabaseFolderPath, true);
                    return new ScriptsFolderCreateResult() { Success = false, Directory = new DirectoryInfo(createdDatabaseFolderPath)};
                }
                        

                // Every creator writes relative to the database folder, not to outputDirectory.
                fileCreator.Create(pgCatalog, scriptsFolderOptions, createdDatabaseFolder, progressReporter);
            }
            return new ScriptsFolderCreateResult() { Success = true, Directory = new DirectoryInfo(createdDatabaseFolderPath)};
        }

        public static string GetObjectSubDirectory(INameable nameable, string subFolder)
        {
            // Example: schema sales with subFolder views gives schemas/sales/views, with the
            // platform's separator.
            return Path.Combine("schemas", nameable.SchemaName, subFolder);
        }

        /// <summary>
        /// Resolves relativePath under baseDirectory and throws unless the result is below it.
        /// Example: base /out with db1 gives /out/db1, while ../db1 gives /db1, which is rejected.
        /// </summary>
        private static string GetPathInsideDirectory(DirectoryInfo baseDirectory, string relativePath)
        {
            var basePath = Path.GetFullPath(baseDirectory.FullName);
            var fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
            // Adding the separator keeps a sibling such as /outer from matching the base /out.
            var prefix = Path.EndsInDirectorySeparator(basePath) ? basePath : basePath + Path.DirectorySeparatorChar;
            if (!fullPath.StartsWith(prefix, StringComparison.Ordinal))
                throw new InvalidOperationException($"The path '{relativePath}' is not inside the directory '{basePath}'.");
            return fullPath;
        }
    }
}
