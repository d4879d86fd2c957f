/*
 * Assembles a PgCatalog snapshot of one database by running a list of object readers against a
 * single connection. The list comes either from the caller directly or from a set of per-kind
 * flags. Build runs the readers strictly in list order and hands every row each reader produces to
 * one ObjectAdder bound to the new catalog. A cancellation callback is checked between readers and
 * also passed into each reader. Once all readers finish, the database entries are narrowed to the
 * connected database.
 */
using Catalogs;
using Scout.DbSchema.Queries;
using Comparison.Comparers;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

public class CatalogBuilder
{
    /// <summary>
    /// Starts empty so the flag-based constructor can append to it; the params constructor replaces
    /// it outright. Its order is the order in which Build reads.
    /// </summary>
    List<IObjectReader> ObjectReaders = new List<IObjectReader>();

    /// <summary>
    /// Uses the given readers as they are and in the given order; called with no arguments, Build
    /// runs no reader at all.
    /// </summary>
    public CatalogBuilder(params IObjectReader[] objectReaders)
    {
        ObjectReaders = objectReaders.ToList();
    }

    /// <summary>
    /// Maps each enabled flag to one or more readers, each tagged with the label used in its
    /// progress messages; a disabled flag adds nothing, so with every flag off Build runs no
    /// reader. Readers are appended in the order of the checks below, which fixes the reading
    /// order.
    /// </summary>
    public CatalogBuilder(Queries catalogQueries, ObjectTypeFilterOptions objectsToInclude)
    {      
        // One constraint reader serves both tables and foreign tables; joining the two flags in
        // one condition keeps it from being added twice when both are set.
        if (objectsToInclude.CompareTables
         || objectsToInclude.CompareForeignTables)
        {
            ObjectReaders.Add(new ObjectReader<PgConstraint>(catalogQueries, "pg_constraint"));
        }

        if (objectsToInclude.CompareTables)
        {
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgClassOrdinaryTable>(catalogQueries, "ordinary tables"));
            ObjectReaders.Add(new ObjectReader<PgInheritance>(catalogQueries, "pg_inheritance"));
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgOrdinaryTableAttribute>(catalogQueries, "ordinary attributes"));
            ObjectReaders.Add(new ObjectReader<PgFkReferencedColumn>(catalogQueries, "fk referenced columns"));
        }
        
        if (objectsToInclude.CompareViews)
        {
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgClassView>(catalogQueries, "views"));
            ObjectReaders.Add(new ObjectReader<ViewDependency>(catalogQueries, "view dependencies"));
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgViewAttribute>(catalogQueries, "view attributes"));
        }

        if (objectsToInclude.CompareMaterializedViews)
        {
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgClassMaterializedView>(catalogQueries, "materialized views"));
        }

        if (objectsToInclude.CompareTriggers)
        {
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgTrigger>(catalogQueries, "triggers"));
        }

        // Functions and procedures share these two readers, argument types first and then
        // functions, added once even when both flags are set.
        if (objectsToInclude.CompareFunctions
         || objectsToInclude.CompareProcedures)
        {
            ObjectReaders.Add(new ObjectReader<PgFunctionArgumentType>(catalogQueries, "function argument types"));
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgProc>(catalogQueries, "functions"));
        }

        if (objectsToInclude.CompareIndexes)
        {
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgClassIndex>(catalogQueries, "indexes"));
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgClassIndexAttribute>(catalogQueries, "index attributes"));
            ObjectReaders.Add(new ObjectReader<PgOpClass>(catalogQueries, "pg_opclass"));
        }

        if (objectsToInclude.CompareCompositeTypes)
        {
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgClassCompositeType>(catalogQueries, "composite types"));
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgClassCompositeTypeAttribute>(catalogQueries, "composite type attributes"));
        }

        if (objectsToInclude.CompareEnums)
        {
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgEnumType>(catalogQueries, "enums"));
            ObjectReaders.Add(new ObjectReader<PgEnumLabel>(catalogQueries, "enum labels"));
        }

        if (objectsToInclude.CompareDomains)
        {
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgDomainType>(catalogQueries, "domains"));
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgDomainCheckConstraint>(catalogQueries, "domain check constraints"));
        }
        
        if(objectsToInclude.CompareConversions)
        {
            ObjectReaders.Add(new ObjectReader<PgConversion>(catalogQueries, "conversions"));
        }

        if (objectsToInclude.CompareOperatorFamilies)
        {
            ObjectReaders.Add(new ObjectReader<PgOpFamily>(catalogQueries, "pg_opfamily"));
        }

        if (objectsToInclude.CompareTextSearchParsers)
        {
            ObjectReaders.Add(new ObjectReader<PgTsParser>(catalogQueries, "pg_ts_parser"));
        }

        if (objectsToInclude.CompareTextSearchTemplates)
        {
            ObjectReaders.Add(new ObjectReader<PgTsTemplate>(catalogQueries, "pg_ts_template"));
        }

        if (objectsToInclude.CompareTextSearchDictionaries)
        {
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgTsDict>(catalogQueries, "pg_ts_dict"));
        }

        if (objectsToInclude.CompareTextSearchConfigurations)
        {
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgTsConfig>(catalogQueries, "pg_ts_config"));
        }
        
        if (objectsToInclude.CompareStatistics)
        {
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgStatisticsTableAttribute>(catalogQueries, "statistics table attributes"));
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgStatisticExt>(catalogQueries, "pg_statistic_ext"));
        }

        if (objectsToInclude.ComparePolicies)
        {
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgPolicy>(catalogQueries, "pg_policy"));
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgPolicyRole>(catalogQueries, "policy roles"));
        }

        if (objectsToInclude.CompareCollations)
        {
            ObjectReaders.Add(new ObjectReader<PgCollation>(catalogQueries, "pg_collation"));
        }

        if (objectsToInclude.CompareSequences)
        {
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgSequence>(catalogQueries, "pg_sequence"));
        }

        if (objectsToInclude.CompareOperators)
        {
            ObjectReaders.Add(new ObjectReader<PgOperator>(catalogQueries, "pg_operator"));
        }

        // Foreign tables read their own inheritance rows before the tables and their attributes,
        // and their flag also pulls in the constraint reader added at the top.
        if (objectsToInclude.CompareForeignTables)
        {
            ObjectReaders.Add(new ObjectReader<PgForeignTableInheritance>(catalogQueries, "foreign table inheritances"));
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgForeignTable>(catalogQueries, "foreign tables"));
            ObjectReaders.Add(new ObjectReader<Catalogs.V2.PgOrdinaryForeignTableAttribute>(catalogQueries, "foreign table attributes"));
        }

        if (objectsToInclude.CompareAggregates)
        {
            ObjectReaders.Add(new ObjectReader<PgAggregate>(catalogQueries, "pg_aggregate"));
        }

        if(objectsToInclude.CompareRanges)
        {
            ObjectReaders.Add(new ObjectReader<PgRange>(catalogQueries, "pg_range"));
        }

        if(objectsToInclude.CompareExtensions)
        {
            ObjectReaders.Add(new ObjectReader<PgExtension>(catalogQueries, "pg_extension"));
        }

        if (objectsToInclude.CompareRoles)
        {
            ObjectReaders.Add(new ObjectReader<PgRole>(catalogQueries, "pg_role"));
            ObjectReaders.Add(new ObjectReader<PgAuthMember>(catalogQueries, "pg_auth_members"));
        }

        if(objectsToInclude.CompareDatabases)
        {
            ObjectReaders.Add(new ObjectReader<PgDatabase>(catalogQueries, "pg_database"));
        }

        if (objectsToInclude.CompareUserMappings)
        {
            ObjectReaders.Add(new ObjectReader<PgUserMapping>(catalogQueries, "pg_user_mappings"));
        }

        if(objectsToInclude.ComparePublications)
        {
            ObjectReaders.Add(new ObjectReader<PgPublication>(catalogQueries, "pg_publication"));
            ObjectReaders.Add(new ObjectReader<PgPublicationRel>(catalogQueries, "pg_publication_rel"));
        }

        if(objectsToInclude.CompareSubscriptions)
        {
            ObjectReaders.Add(new ObjectReader<PgSubscription>(catalogQueries, "pg_subscription"));
        }

        if (objectsToInclude.CompareTablespaces)
        {
            ObjectReaders.Add(new ObjectReader<PgTablespace>(catalogQueries, "pg_tablespace"));
        }

        if (objectsToInclude.CompareForeignServers)
        {
            ObjectReaders.Add(new ObjectReader<PgForeignServer>(catalogQueries, "pg_foreign_server"));
        }

        if(objectsToInclude.CompareEventTriggers)
        {
            ObjectReaders.Add(new ObjectReader<PgEventTrigger>(catalogQueries, "pg_event_trigger"));
        }

        if (objectsToInclude.CompareForeignDataWrappers)
        {
            ObjectReaders.Add(new ObjectReader<PgForeignDataWrapper>(catalogQueries, "pg_foreign_data_wrapper"));
        }

        if (objectsToInclude.CompareAccessMethods)
        {
            ObjectReaders.Add(new ObjectReader<PgAm>(catalogQueries, "pg_am"));
        }

        if(objectsToInclude.CompareCasts)
        {
            ObjectReaders.Add(new ObjectReader<PgCast>(catalogQueries, "pg_cast"));
        }

        if(objectsToInclude.CompareSchemas)
        {
            ObjectReaders.Add(new ObjectReader<PgNamespace>(catalogQueries, "pg_namespace"));
        }
    }

    /// <summary>
    /// Reads the rows of every configured reader into a fresh catalog. The readers run their
    /// commands on this connection as it is, so it must already be open. The catalog is returned
    /// even when cancelled, holding only what was read so far.
    /// </summary>
    public PgCatalog Build(DbConnection databaseToSnap, Action<string>? progressReporter = null, Func<bool>? shouldCancel = null)
    {
        // Null callbacks become no-ops so the loop and the readers can call them without null
        // checks; the default cancel check never returns true, so reading then runs to the end.
        progressReporter ??= (s => { });
        shouldCancel ??= (() => false);

        // The connection's Database name is recorded first because RemoveSystemObjects filters
        // against it after reading.
        PgCatalog pgCatalog = new PgCatalog
        {
            CurrentDatabaseName = databaseToSnap.Database
        };
        // One adder is shared by all readers, so every row from every reader lands in the same
        // catalog.
        ObjectAdder adder = new ObjectAdder(pgCatalog);

        foreach (var objectReader in ObjectReaders)
        {
            // Checked only between readers; a read already in progress is stopped by the same
            // callback passed to Read below. The early return skips RemoveSystemObjects, so a
            // cancelled catalog may still list other databases.
            if(shouldCancel())
            {
                progressReporter("Cancelled");
                return pgCatalog;
            }

            // adder.AddObject is called once for each row the reader turns into an object.
            objectReader.Read(databaseToSnap, adder.AddObject, progressReporter, shouldCancel);
        }

        progressReporter("Removing system objects");
        // Runs only after every reader has finished, so the database list is complete before it is
        // narrowed.
        RemoveSystemObjects(pgCatalog);

        progressReporter("Finished reading database");

        return pgCatalog;
    }

    /// <summary>
    /// Only the database entries are filtered: the dictionary is rebuilt with just the entries
    /// whose DatName exactly equals the connected database's name. For entries db1 and db2 with
    /// CurrentDatabaseName db2, only the db2 entry remains; if no entry matches, the dictionary
    /// ends up empty.
    /// </summary>
    private void RemoveSystemObjects(PgCatalog pgCatalog)
    {
        pgCatalog.PgDatabases = new Dictionary<Oid, PgDatabase>(pgCatalog.PgDatabases.Where(d => d.Value.DatName == pgCatalog.CurrentDatabaseName));
    }
}
