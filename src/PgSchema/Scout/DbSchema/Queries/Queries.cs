/*
 * Builds the SQL that reads schema objects from the PostgreSQL system catalogs, picking the text
 * by the catalog record type requested and by the connected server's version. The constructor
 * fills a dictionary that maps each record type to a function from server Version to a Query, and
 * GetQueryForType parses the connection's ServerVersion and invokes the matching function. Most
 * query texts are private properties that take a constant SQL template and append, or format in, a
 * namespace filter built from SchemaName. Some also add a partition filter when
 * SnapshotOptions.IgnoreTablePartitions is set. Older servers get template variants that fill
 * missing columns with constants so each family of variants shares its column names, or a Query
 * flagged NoOp with empty text when nothing is to be read.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Comparison.Comparers;
namespace Scout.DbSchema.Queries
{
    /// <summary>
    /// Holds the version-keyed query table plus the two settings that shape the text: the snapshot
    /// options and an optional single schema name. Instances are built once and then asked
    /// repeatedly, one record type at a time.
    /// </summary>
    public class Queries
    {
        /// <summary>
        /// Thresholds compared with the parsed server version through Version ordering, where a
        /// version with fewer parts sorts before one that extends it. So 9.6 is below 9.6.3 and
        /// 9.6.3 is below 10.0, and each &gt;= test accepts every release of that major line and
        /// anything newer.
        /// </summary>
        private static Version Version10 = new Version("10.0");
        private static Version Version11 = new Version("11.0");
        private static Version Version12 = new Version("12.0");
        private static Version Version15 = new Version("15.0");
        /// <summary>
        /// The 9.x thresholds need a minor part because those releases are told apart by it: 9.5.4
        /// passes &gt;= 9.5 but fails &gt;= 9.6.
        /// </summary>
        private static Version Version9_6 = new Version("9.6");
        private static Version Version9_5 = new Version("9.5");
        private static Version Version9_4 = new Version("9.4");
        private static Version Version9_3 = new Version("9.3");

        /// <summary>
        /// Keyed by the exact record Type, so a subclass or an unregistered type is not found and
        /// GetQueryForType throws KeyNotFoundException. Each invocation builds a fresh Query, and
        /// the lambdas read SnapshotOptions and SchemaName only when they run, not when they are
        /// registered.
        /// </summary>
        private Dictionary<Type, Func<Version,Query>> m_Queries = new Dictionary<Type, Func<Version, Query>>();

        /// <summary>
        /// The schema name defaults to empty, which means no schema restriction. The options and
        /// name are stored before the table is filled, and both are get-only, so every query built
        /// later sees the same settings.
        /// </summary>
        public Queries(SnapshotOptions snapshotOptions, string schemaName ="")
        {
            // A null options argument is replaced by a default instance so that later reads of
            // IgnoreTablePartitions never dereference null.
            SnapshotOptions = snapshotOptions ?? new SnapshotOptions();
            // Stored raw; quoting is done each time IncludeSchemasFilter builds the filter, not
            // here.
            SchemaName = schemaName;
            SetupQueriesByType();
        }

        /// <summary>
        /// Registers one factory per catalog record type. Each factory receives the server version
        /// and returns a Query, sometimes choosing among several templates or returning a NoOp
        /// Query. A second registration for the same key would overwrite the first, because the
        /// indexer assigns rather than adds.
        /// </summary>
        private void SetupQueriesByType()
        {

            #region PgClass

            // The tests run newest first and the first threshold met wins, so their order matters:
            // moving a lower check up would hand newer servers an older template. For example,
            // 11.2 fails >= 12, passes >= 10 and gets the Pre12 text, and 9.4.8 gets Pre95.
            // Anything below 9.3 falls through to Pre93.
            m_Queries[typeof(Catalogs.V2.PgClassOrdinaryTable)] = v =>
            {
                     if (v >= Version12)
                         return new Query(PgClassOrdinaryTable, null);
                     if (v >= Version10)
                         return new Query(PgClassOrdinaryTablePre12, null);
                     if (v >= Version9_5)
                         return new Query(PgClassOrdinaryTablePre10, null);
                     if (v >= Version9_4)
                         return new Query(PgClassOrdinaryTablePre95, null);
                     if (v >= Version9_3)
                         return new Query(PgClassOrdinaryTablePre94, null);

                     return new Query(PgClassOrdinaryTablePre93, null);
            };

            // Three tiers: 12 and later, 10 up to 12, and everything older. A 10.x or 11.x server
            // reads real identity data but a blank generated marker, while servers below 10 get
            // blanks for both.
            m_Queries[typeof(Catalogs.V2.PgOrdinaryTableAttribute)] = v =>
            {
                     if (v >= Version12)
                         return new Query(PgOrdinaryTableAttribute, null);
                     if(v >= Version10)
                         return new Query(PgOrdinaryTableAttributePre12, null);

                     return new Query(PgOrdinaryTableAttributePre10, null);
            };

            // One template for every version. PgInherits formats a template with no placeholder,
            // so the text is unchanged and, unlike the foreign-table inheritance entry, no schema
            // filter is applied.
            m_Queries[typeof(Catalogs.PgInheritance)] = v =>
            {
                     return new Query(PgInherits, null);
            };
            // Same text for all versions. The schema filter is appended after a WHERE clause that
            // only excludes pg_catalog and information_schema.
            m_Queries[typeof(Catalogs.PgConstraint)] = v =>
            {
                     return new Query(PgConstraint, null);
            };

            // Version-independent. The schema filter tests the namespace of the referencing table,
            // not the referenced one.
            m_Queries[typeof(Catalogs.PgFkReferencedColumn)] = v =>
            {
                     return new Query(PgFkReferencedColumns, null);
            };

            // PgViewDependencies is a constant used verbatim, so this query ignores SchemaName and
            // has no version branch.
            m_Queries[typeof(Catalogs.ViewDependency)] = v =>
            {
                     return new Query(PgViewDependencies, null);
            };

            // Views use one template for every version, with the schema filter appended.
            m_Queries[typeof(Catalogs.V2.PgClassView)] = v =>
            {
                     return new Query(PgClassView, null);
            };

            // The view-attribute property formats the filter into the template's placeholder, so
            // it lands before ORDER BY.
            m_Queries[typeof(Catalogs.V2.PgViewAttribute)] = v =>
            {
                     return new Query(PgClassViewAttribute, null);
            };

            // Below 9.3 the factory returns a Query with empty text and NoOp set instead of SQL.
            // From 9.3 on it returns the materialized-view template with the schema filter.
            m_Queries[typeof(Catalogs.V2.PgClassMaterializedView)] = v =>
            {
                     if (v < Version9_3)
                         return new Query(string.Empty, null) { NoOp = true };

                     return new Query(PgClassMaterializedView, null);
            };

            // From 10 on, the PgTrigger property itself chooses between the partition-excluding
            // and the plain template from SnapshotOptions. Older servers always get
            // PgTriggerPre10, so IgnoreTablePartitions has no effect there.
            m_Queries[typeof(Catalogs.V2.PgTrigger)] = v =>
            {
                     if (v >= Version10)
                         return new Query(PgTrigger, null);
                     else
                         return new Query(PgTriggerPre10, null);
            };
            #endregion

            #region Functions & Proc
            // Uses the raw constant rather than a property, so the argument-type list covers
            // functions in every schema whatever SchemaName holds.
            m_Queries[typeof(Catalogs.PgFunctionArgumentType)] = v =>
            {
                     return new Query(m_PgFunctionArgumentType, null);
            };

            // Three tiers: 11 and later, 9.6 up to 11, and everything older. Example: 9.6.0 fails
            // >= 11, passes >= 9.6 and gets PgFunctionPre11, while 9.5.12 falls through to
            // PgFunctionPre96.
            m_Queries[typeof(Catalogs.V2.PgProc)] = v =>
            {
                     if (v >= Version11)
                         return new Query(PgFunction, null);
                     else if (v >= Version9_6)
                         return new Query(PgFunctionPre11, null);

                     return new Query(PgFunctionPre96, null);
            };

            #endregion

            #region Indices
            // From 10 on, IgnoreTablePartitions selects a template that drops indexes on partition
            // tables, and 11 and later also read the key-column count. Below 10 the option is not
            // consulted and PgClassIndexPre11 is returned whatever its value.
            m_Queries[typeof(Catalogs.V2.PgClassIndex)] = v =>
            {
                     if (v >= Version11)
                         return new Query(SnapshotOptions.IgnoreTablePartitions ? PgClassIndexIgnoringTablePartitions : PgClassIndex, null);
                     if (v >= Version10)
                         return new Query(SnapshotOptions.IgnoreTablePartitions ? PgClassIndexIgnoringTablePartitionsPre11 : PgClassIndexPre11, null);

                     return new Query(PgClassIndexPre11, null);
            };

        
            // One template for all versions. The schema filter tests the namespace of the indexed
            // table.
            m_Queries[typeof(Catalogs.V2.PgClassIndexAttribute)] = v =>
            {
                     return new Query(PgClassIndexAttribute, null);
            };

            // Raw constant with no schema filter, so non-default operator classes from every
            // schema are returned.
            m_Queries[typeof(Catalogs.PgOpClass)] = v =>
            {
                     return new Query(m_PgOpClass, null);
            };

            #endregion

            #region Types
            // Composite types use one template for all versions, with the schema filter appended.
            m_Queries[typeof(Catalogs.V2.PgClassCompositeType)] = v =>
            {
                     return new Query(PgClassCompositeType, null);
            };

            // 10 and later take column defaults from pg_get_expr and read attidentity. Older
            // servers read adsrc and get a blank identity marker.
            m_Queries[typeof(Catalogs.V2.PgClassCompositeTypeAttribute)] = v =>
            {
                     return v >= Version10 ? new Query(PgClassCompositeTypeAttribute, null) :
                        new Query(PgClassCompositeTypeAttributePre10, null);
            };

            // Enum types are schema-filtered, unlike the enum labels registered next, which are
            // returned for every enum in the database.
            m_Queries[typeof(Catalogs.V2.PgEnumType)] = v =>
            {
                     return new Query(PgEnumType, null);
            };
            // The labels query has no filter hook; the caller gets all labels ordered by enum type
            // and sort position.
            m_Queries[typeof(Catalogs.PgEnumLabel)] = v =>
            {
                     return new Query(PgEnumLabels, null);
            };

            // Domains and their check constraints are each schema-filtered on their own namespace
            // join.
            m_Queries[typeof(Catalogs.V2.PgDomainType)] = v =>
            {
                     return new Query(PgDomainType, null);
            };
            // Same text on every server; the filter is appended after the template's WHERE clause.
            m_Queries[typeof(Catalogs.V2.PgDomainCheckConstraint)] = v =>
            {

                     return new Query(PgDomainCheckConstraint, null);
            };

            #endregion

            #region Conversions

            // Conversions use one template and the schema filter for all versions.
            m_Queries[typeof(Catalogs.PgConversion)] = v =>
            {
                     return new Query(PgConversion, null);
            };

            #endregion

            #region Operator Families
            // Operator families use one template and the schema filter for all versions.
            m_Queries[typeof(Catalogs.PgOpFamily)] = v =>
            {
                     return new Query(PgOpFamily, null);
            };
            #endregion

            #region Text search
            // The four text-search entries (parsers, templates, dictionaries, configurations) each
            // use a single template for all versions, with the schema filter appended after that
            // template's WHERE clause.
            m_Queries[typeof(Catalogs.PgTsParser)] = v =>
            {
                     return new Query(PgTsParser, null);
            };
            m_Queries[typeof(Catalogs.PgTsTemplate)] = v =>
            {
                     return new Query(PgTsTemplate, null);
            };
            m_Queries[typeof(Catalogs.V2.PgTsDict)] = v =>
            {
                     return new Query(PgTsDict, null);
            };

            m_Queries[typeof(Catalogs.V2.PgTsConfig)] = v =>
            {
                     return new Query(PgTsConfig, null);
            };

            #endregion

            #region Statistic
            // Below 10 a NoOp Query with empty text is returned. From 10 on the text is the raw
            // extended-statistics column list, with no schema filter.
            m_Queries[typeof(Catalogs.V2.PgStatisticsTableAttribute)] = v =>
            {
                     if (v < Version10)
                         return new Query(string.Empty, null) { NoOp = true };

                     return new Query(PgStatisticsTableAttribute, null);
            };

            // Same cut-off at 10. The property appends the schema filter, which here tests the
            // namespace of the statistics object itself, not the table it covers.
            m_Queries[typeof(Catalogs.V2.PgStatisticExt)] = v =>
            {
                     if (v < Version10)
                         return new Query(string.Empty, null) { NoOp = true };

                     return new Query(PgStatisticExt, null);
            };

            #endregion

            #region Policies
            // Below 9.5 a NoOp Query is returned. Otherwise the raw constant is used with no
            // schema filter, and the second argument is an empty lambda instead of null.
            m_Queries[typeof(Catalogs.V2.PgPolicyRole)] = v =>
            {
                     if (v < Version9_5)
                         return new Query(string.Empty, null) { NoOp = true };
                     return new Query(m_PgPolicyRoles, e => { });
            };
            // Three tiers: below 9.5 a NoOp Query, 9.5 up to 10 the Pre10 text with polpermissive
            // fixed to true, and 10 and later the full text.
            m_Queries[typeof(Catalogs.V2.PgPolicy)] = v =>
            {
                     if (v < Version9_5)
                         return new Query(string.Empty, null) { NoOp = true };
                     if (v < Version10)
                         return new Query(PgPolicyPre10, null);
                 
                     return new Query(PgPolicy, null);
            };
            #endregion

            #region Collation

            // Collations from 10 on read collprovider. Older servers get a constant 'c' in that
            // column so both variants have the same columns.
            m_Queries[typeof(Catalogs.PgCollation)] = v =>
            {
                     if (v >= Version10)
                         return new Query(PgCollation, null);

                     return new Query(PgCollationPre10, null);
            };

            #endregion

            #region Sequences

            // Both branches pass an empty lambda as the second argument. The cut-off at 10
            // separates the pg_sequence catalog text from the per-sequence parameter function
            // text.
            m_Queries[typeof(Catalogs.V2.PgSequence)] = v =>
            {
                     if (v < Version10)
                         return new Query(PgSequencePre10, e => { });

                     return new Query(PgSequence, e => { });
            };
            #endregion

            #region Operators
            
            // Operators use one template and the schema filter for all versions.
            m_Queries[typeof(Catalogs.PgOperator)] = v =>
            {
                     return new Query(PgOperator, null);
            };

            #endregion

            #region Foreign Tables & Servers

            // Reuses the pg_inherits template through PgForeignTableInherits, which appends the
            // schema filter. That template has no WHERE clause, so the appended AND becomes part
            // of the last inner join's ON condition, which for an inner join still keeps only rows
            // whose parent table is in the schema.
            m_Queries[typeof(Catalogs.PgForeignTableInheritance)] = v =>
            {
                     return new Query(PgForeignTableInherits, null);
            };

            // 10 and later read row-security, population, replica identity and partition columns.
            // Older servers get constants for them, and both branches pass an empty lambda.
            m_Queries[typeof(Catalogs.V2.PgForeignTable)] = v =>
            {
                     return v >= Version10 ? new Query(PgForeignTable, e => { }) :
                            new Query(PgForeignTablePre10, e => { });
            };

            // Foreign-table columns follow the same split at 10 as the table query: pg_get_expr
            // defaults and real identity above it, adsrc and a blank identity below.
            m_Queries[typeof(Catalogs.V2.PgOrdinaryForeignTableAttribute)] = v =>
            {
                     return v >= Version10 ? new Query(PgForeignTableAttribute, null) :
                            new Query(PgForeignTableAttributePre10, null);
            };

            #endregion

            #region Aggregates
            // Aggregates use one template and the schema filter for all versions.
            m_Queries[typeof(Catalogs.PgAggregate)] = v =>
            {
                     return new Query(PgAggregate, null);
            };
            #endregion
            #region Ranges
            // Range types use one template and the schema filter for all versions.
            m_Queries[typeof(Catalogs.PgRange)] = v =>
            {
                     return new Query(PgRange, null);
            };
            #endregion
            #region Extensions

            // The schema filter here tests the schema an extension is installed into.
            m_Queries[typeof(Catalogs.PgExtension)] = v =>
            {
                     return new Query(PgExtension, null);
            };

            #endregion

            #region Roles 

            // Role and membership queries are cluster-wide and version-independent, so no schema
            // filter is involved.
            m_Queries[typeof(Catalogs.PgRole)] = v =>
            {
                     return new Query(PgRoles, null);
            };

            // Passes an empty lambda as the second argument, unlike the roles entry above which
            // passes null.
            m_Queries[typeof(Catalogs.PgAuthMember)] = v =>
            {
                     return new Query(PgAuthMembers, e => { });                
            };

            // The cut at 15 only changes datlastsysoid: below 15 it is read from pg_database, from
            // 15 on it is returned as a constant 0 of type oid.
            m_Queries[typeof(Catalogs.PgDatabase)] = v =>
            {
                     if (v >= Version15)
                         return new Query(PgDatabase, null);

                     return new Query(PgDatabasePre15, null);
            };

            // User mappings come from the pg_user_mappings view for all versions, without a schema
            // filter.
            m_Queries[typeof(Catalogs.PgUserMapping)] = v =>
            {
                     return new Query(PgUserMappings, null);
            };

            #endregion

            #region Publications


            // Below 10 a NoOp Query. 10.x gets the Pre11 text with pubtruncate fixed to false, and
            // 11 and later read the real column.
            m_Queries[typeof(Catalogs.PgPublication)] = v =>
            {
                     if (v < Version10)
                         return new Query(string.Empty, null) { NoOp = true };

                     if(v < Version11)
                         return new Query(PgPublicationPre11, null);

                     return new Query(PgPublication, null);
            };

            // Publication membership is NoOp below 10. Above that there is one text with no schema
            // filter, since the template ends in joins with no WHERE clause.
            m_Queries[typeof(Catalogs.PgPublicationRel)] = v =>
            {
                     if (v < Version10)
                         return new Query(string.Empty, null) { NoOp = true };
                     return new Query(PgPublicationRel, null);
            };

            // Subscriptions share the same cut-off at 10 and are returned with an empty lambda as
            // the second argument.
            m_Queries[typeof(Catalogs.PgSubscription)] = v =>
            {
                     if (v < Version10)
                         return new Query(string.Empty, null) { NoOp = true };
                     return new Query(PgSubscription, e => { });
            };
            #endregion

            #region Tablespace
            // Tablespaces are cluster-wide; one text for all versions.
            m_Queries[typeof(Catalogs.PgTablespace)] = v =>
            {
                     return new Query(PgTablespace, null);
            };
            #endregion

            // Foreign servers: one text for all versions, with no schema filter.
            m_Queries[typeof(Catalogs.PgForeignServer)] = v =>
            {
                     return new Query(PgForeignServer, null);
            };

            #region Event Triggers

            // Event triggers: one text and an empty lambda for all versions.
            m_Queries[typeof(Catalogs.PgEventTrigger)] = v =>
            {
                     return new Query(PgEventTrigger, e => { });
            };

            #endregion

            // Foreign-data wrappers: one text for all versions, with no schema filter.
            m_Queries[typeof(Catalogs.PgForeignDataWrapper)] = v =>
            {
                     return new Query(PgForeignDataWrapper, null);
            };

            // Picks the template inline: 9.6 and later get PgAm, which joins each method's handler
            // function and applies the schema filter to that function's schema. Older servers get
            // PgAmPre96, which lists every pg_am row with constant placeholder columns.
            m_Queries[typeof(Catalogs.PgAm)] = v =>
            {
                     return new Query(( v >= Version9_6 ) ? PgAm : PgAmPre96, null);
            };

            // Namespaces are listed without any filter, including the system ones.
            m_Queries[typeof(Catalogs.PgNamespace)] = v =>
            {
                     return new Query(PgNamespace, null);
            };

            // Casts: one text for all versions, with no schema filter.
            m_Queries[typeof(Catalogs.PgCast)] = v =>
            {
                     return new Query(PgCast, null);
            };

        }

        /// <summary>
        /// Resolves a record type to its Query for the server behind the given connection. It
        /// parses the version once per call, looks up the type and invokes its factory. The
        /// connection is only used to read ServerVersion, so it must be a connection that exposes
        /// that value, typically an open one.
        /// </summary>
        internal Query GetQueryForType(Type type, DbConnection connection)
        {
            
            // The regex keeps only the leading run of digits and dots, so a ServerVersion of 12.7
            // followed by a space and build text yields 12.7. Version needs at least a major and a
            // minor part, so an empty match, or one with a single number, makes the Version
            // constructor throw.
            var serverVersion = new Version(System.Text.RegularExpressions.Regex.Match(connection.ServerVersion, @"^\d+(\.\d+)*").Value);

            // Indexing the dictionary throws KeyNotFoundException for a type that was never
            // registered; there is no fallback query.
            return m_Queries[type].Invoke(serverVersion);
        }
        
        /// <summary>
        /// Properties from here on rebuild their text on every read, nothing is cached. Most
        /// concatenate a template that already ends in a WHERE clause with IncludeSchemasFilter,
        /// which then contributes one more AND condition, or nothing when SchemaName is blank.
        /// </summary>
        private string PgSequence => m_PgSequence + IncludeSchemasFilter();

        private string PgSequencePre10 => m_PgSequencePre10 + IncludeSchemasFilter();

        private string PgPolicy => m_PgPolicy + IncludeSchemasFilter();

        private string PgPolicyPre10 => m_PgPolicyPre10 + IncludeSchemasFilter();

        private string PgStatisticExt => m_PgStatisticExt + IncludeSchemasFilter();

        /// <summary>
        /// Wraps templates in string.Format with an empty argument. Where a template has a {0}
        /// placeholder, as in the user-mapping, event-trigger, membership and namespace texts, the
        /// placeholder vanishes. Where it has none, the text comes back unchanged because unused
        /// arguments are ignored. Either way no schema filter is added.
        /// </summary>
        private string PgPublicationPre11 => string.Format(m_PgPublicationPre11, string.Empty);

        private string PgPublication =>  string.Format(m_PgPublication, string.Empty);
    
        private string PgSubscription => string.Format(m_PgSubscription, string.Empty);

        private string PgPublicationRel => string.Format(m_PgPublicationRel, string.Empty);

        private string PgAmPre96 => string.Format(m_PgAmPre96, string.Empty);

        /// <summary>
        /// The partition filter goes before the schema filter. Both begin with a newline and AND,
        /// so the order only affects layout. With IgnoreTablePartitions on and SchemaName sales,
        /// the text ends with the relispartition test followed by AND n.nspname IN ('sales').
        /// </summary>
        private string PgClassOrdinaryTable => m_PgClassOrdinaryTable + 
                                               (SnapshotOptions.IgnoreTablePartitions ? 
                                                   m_ExcludePartitionsFilter : string.Empty) + 
                                               IncludeSchemasFilter();

        private string PgClassOrdinaryTablePre12 => m_PgClassOrdinaryTablePre12 + 
                                                    (SnapshotOptions.IgnoreTablePartitions ? 
                                                        m_ExcludePartitionsFilter : string.Empty) + 
                                                    IncludeSchemasFilter();

        /// <summary>
        /// The templates used below 10 get only the schema filter; IgnoreTablePartitions is not
        /// consulted for them.
        /// </summary>
        private string PgClassOrdinaryTablePre93 => m_PgClassOrdinaryTablePre93 + IncludeSchemasFilter();

        private string PgClassOrdinaryTablePre94 => m_PgClassOrdinaryTablePre94 + IncludeSchemasFilter();

        private string PgClassOrdinaryTablePre95 => m_PgClassOrdinaryTablePre95 + IncludeSchemasFilter();

        private string PgClassOrdinaryTablePre10 => m_PgClassOrdinaryTablePre10 + IncludeSchemasFilter();

        private string PgClassView => m_PgClassView + IncludeSchemasFilter();

        private string PgFunction => m_PgFunction + IncludeSchemasFilter();

        private string PgFunctionPre11 => m_PgFunctionPre11 + IncludeSchemasFilter();

        private string PgFunctionPre96 => m_PgFunctionPre96 + IncludeSchemasFilter();

        private string PgClassMaterializedView => m_PgClassMaterializedView + IncludeSchemasFilter();

        /// <summary>
        /// Attribute templates take the filter through their {0} placeholder, which sits before
        /// ORDER BY. Plain concatenation would place the AND after the ORDER BY clause and its
        /// semicolon.
        /// </summary>
        private string PgOrdinaryTableAttribute => string.Format(m_PgOrdinaryTableAttribute, IncludeSchemasFilter());

        private string PgOrdinaryTableAttributePre10 => string.Format(m_PgOrdinaryTableAttributePre10, IncludeSchemasFilter());

        private string PgOrdinaryTableAttributePre12 => string.Format(m_PgOrdinaryTableAttributePre12, IncludeSchemasFilter());

        private string PgClassCompositeTypeAttribute => string.Format(m_PgCompositeTypeAttributes, IncludeSchemasFilter());

        private string PgClassCompositeTypeAttributePre10 => string.Format(m_PgCompositeTypeAttributesPre10, IncludeSchemasFilter());

        private string PgEnumType => m_PgEnumType + IncludeSchemasFilter();

        private string PgDomainType => m_PgDomainType + IncludeSchemasFilter();

        private string PgDomainCheckConstraint => m_PgDomainCheckConstraint + IncludeSchemasFilter();

        /// <summary>
        /// Same placeholder approach as the table attributes, so the filter stays inside the WHERE
        /// clause ahead of ORDER BY.
        /// </summary>
        private string PgClassViewAttribute => string.Format(m_PgClassViewAttribute, IncludeSchemasFilter());

        #region Catalogs

        /// <summary>
        /// Catalog-wide lists such as namespaces, databases, tablespaces, roles, casts and event
        /// triggers take an empty Format argument, so they never receive the schema filter.
        /// </summary>
        private string PgNamespace => string.Format(m_PgNamespace, string.Empty);

        private string PgDatabase => string.Format(m_PgDatabase, string.Empty);

        private string PgDatabasePre15 => string.Format(m_PgDatabasePre15, string.Empty);

        private string PgCollationPre10 => m_PgCollationPre10 + IncludeSchemasFilter();

        private string PgCollation => m_PgCollation + IncludeSchemasFilter();

        private string PgAm => m_PgAm + IncludeSchemasFilter();

        private string PgTablespace => string.Format(m_PgTablespace, string.Empty);

        private string PgConstraint => m_PgConstraint + IncludeSchemasFilter();

        private string PgOperator => m_PgOperator + IncludeSchemasFilter();

        private string PgAggregate => m_PgAggregate + IncludeSchemasFilter();

        private string PgAuthMembers => string.Format(m_PgAuthMembers, string.Empty);

        private string PgCast => string.Format(m_PgCast, string.Empty);

        private string PgEventTrigger => string.Format(m_PgEventTrigger, string.Empty);

        private string PgConversion => m_PgConversion + IncludeSchemasFilter();

        private string PgEnumLabels => string.Format(m_PgEnumLabels, string.Empty);

        private string PgExtension => m_PgExtension + IncludeSchemasFilter();

        private string PgForeignDataWrapper => string.Format(m_PgForeignDataWrapper, string.Empty);

        private string PgForeignServer => string.Format(m_PgForeignServer, string.Empty);

        private string PgForeignTable => m_PgForeignTable + IncludeSchemasFilter();

        private string PgForeignTablePre10 => m_PgForeignTablePre10 + IncludeSchemasFilter();

        private string PgForeignTableAttribute => string.Format(m_PgForeignTableAttribute, IncludeSchemasFilter());

        private string PgForeignTableAttributePre10 => string.Format(m_PgForeignTableAttributePre10, IncludeSchemasFilter());

        /// <summary>
        /// Returned verbatim, with no Format and no schema filter, so extended-statistics columns
        /// come from every schema.
        /// </summary>
        private string PgStatisticsTableAttribute => m_PgStatisticsAttribute;

        #endregion

        /// <summary>
        /// All index variants append the schema filter, which tests the namespace of the index
        /// itself, not of its table.
        /// </summary>
        private string PgClassIndex => m_PgClassIndex + IncludeSchemasFilter();

        private string PgClassIndexPre11 => m_PgClassIndexPre11 + IncludeSchemasFilter();

        private string PgClassIndexIgnoringTablePartitions => m_PgClassIndexIgnoringTablePartitions + IncludeSchemasFilter();

        private string PgClassIndexIgnoringTablePartitionsPre11 => m_PgClassIndexIgnoringTablePartitionsPre11 + IncludeSchemasFilter();

        private string PgClassIndexAttribute => m_PgClassIndexAttribute + IncludeSchemasFilter();

        private string PgClassCompositeType => m_PgCompositeType + IncludeSchemasFilter();

        /// <summary>
        /// Plain inheritance rows: the Format call leaves the placeholder-free template unchanged,
        /// so rows for every parent schema are returned.
        /// </summary>
        private string PgInherits => string.Format(m_PgInherits, string.Empty);

        /// <summary>
        /// Same template as PgInherits, but with the schema filter appended directly after the
        /// final join; see the foreign-table inheritance factory for how that AND is read.
        /// </summary>
        private string PgForeignTableInherits => m_PgInherits + IncludeSchemasFilter();

        private string PgOpFamily => m_PgOpFamily + IncludeSchemasFilter();

        private string PgRange => m_PgRange + IncludeSchemasFilter();

        /// <summary>
        /// The partition choice is made here rather than in the factory: when IgnoreTablePartitions
        /// is off, the plain template is used, otherwise the one that also drops triggers on
        /// partitions. Both get the schema filter on the trigger's table namespace.
        /// </summary>
        private string PgTrigger => !SnapshotOptions.IgnoreTablePartitions ? m_PgTrigger + IncludeSchemasFilter() : m_PgTriggerExcludingPartitions + IncludeSchemasFilter() ;

        private string PgTriggerPre10 => m_PgTriggerPre10 + IncludeSchemasFilter();

        private string PgTsConfig => m_PgTsConfig + IncludeSchemasFilter();

        private string PgTsDict => m_PgTsDict + IncludeSchemasFilter();

        private string PgTsParser => m_PgTsParser + IncludeSchemasFilter();

        private string PgTsTemplate => m_PgTsTemplate + IncludeSchemasFilter();

        #region Roles


        /// <summary>
        /// Roles and user mappings are formatted with an empty argument, so they ignore SchemaName.
        /// </summary>
        private string PgRoles => string.Format(m_PgRoles, string.Empty);

        private string PgUserMappings => string.Format(m_PgUserMappings, string.Empty);

        #endregion
        /// <summary>
        /// The appended filter matches the alias n, which here is the namespace of the table that
        /// owns the foreign key.
        /// </summary>
        private string PgFkReferencedColumns => m_PgFkReferencedColumns + IncludeSchemasFilter();

        /// <summary>
        /// Never null after construction, because the constructor substitutes a default instance.
        /// </summary>
        public SnapshotOptions SnapshotOptions { get; }
        /// <summary>
        /// Only a single schema name is supported; an empty or whitespace value means no
        /// restriction.
        /// </summary>
        public string SchemaName { get; }

        /// <summary>
        /// Produces the optional schema restriction appended or formatted into most templates. It
        /// relies on every target query aliasing the relevant pg_namespace row as n and already
        /// having a WHERE clause, or a placeholder inside one, for the AND to attach to.
        /// </summary>
        private string IncludeSchemasFilter()
        {
            // Null, empty or whitespace-only names yield an empty string, leaving the query
            // unrestricted.
            if (string.IsNullOrWhiteSpace(SchemaName))
                return string.Empty;

            // Doubles single quotes for a SQL string literal: a'b becomes a''b, so the literal
            // stays closed at the intended place.
            var schemaName = SchemaName.Replace("'", "''");

            // Emits a newline, indentation and one IN test with a single quoted name. Example:
            // sales gives AND n.nspname IN ('sales') on a new line.
            return $"{Environment.NewLine}      AND n.nspname IN ('{schemaName}')";
        }

        #region Sql

        /// <summary>
        /// Reads the pg_user_mappings view. The {0} before the semicolon is always filled with an
        /// empty string by PgUserMappings.
        /// </summary>
        private const string m_PgUserMappings = "SELECT umid, srvname, usename, umoptions FROM pg_user_mappings {0};";

        /// <summary>
        /// One row per referenced column of each foreign key: confkey holds column numbers of the
        /// referenced table confrelid, matched with ANY. In LIKE, _ matches any single character,
        /// so 'pg_%' here and in the other templates drops every name of three or more characters
        /// starting with pg, such as pgx as well as pg_toast.
        /// </summary>
        private const string m_PgFkReferencedColumns = @"SELECT a.attrelid, a.attname, a.attnum FROM pg_catalog.pg_attribute a 
INNER JOIN pg_catalog.pg_constraint con ON a.attrelid = con.confrelid AND a.attnum=ANY(con.confkey)
INNER JOIN pg_catalog.pg_class c ON c.oid = con.conrelid
INNER JOIN pg_catalog.pg_namespace n ON n.oid  = c.relnamespace
    WHERE n.nspname NOT IN ('information_schema')
    AND n.nspname NOT LIKE 'pg_%'";

        /// <summary>
        /// rolbypassrls is a constant false on every server, so the real attribute is never read.
        /// Roles whose names match 'pg_%' are left out, and the comment column comes from
        /// shobj_description on pg_authid.
        /// </summary>
        private const string m_PgRoles = @"SELECT rolname, rolsuper, rolinherit, rolcreaterole, rolcreatedb,
            rolcanlogin, rolreplication, rolconnlimit, rolpassword, false as rolbypassrls, rolvaliduntil,
            rolconfig, oid, shobj_description(oid, 'pg_authid') as comment

            FROM pg_roles
            WHERE rolname NOT LIKE 'pg_%'";

        /// <summary>
        /// tmplinit is left-joined because a template may have no init function, giving nulls in
        /// those two columns. tmpllexize is inner-joined, so a template without a resolvable lexize
        /// function would not appear.
        /// </summary>
        private const string m_PgTsTemplate = @"SELECT 
    t.oid, 
    tmplname, 
    n.nspname as tmplnamespace, 
    p.proname as tmplinit, 
    n1.nspname as tmplinitnspname,
    p2.proname as tmpllexize,
    n2.nspname as tmpllexizenspname
FROM pg_ts_template t 
INNER JOIN pg_catalog.pg_namespace n ON t.tmplnamespace = n.oid
LEFT JOIN pg_catalog.pg_proc p ON t.tmplinit = p.oid
LEFT JOIN pg_catalog.pg_namespace n1 ON p.pronamespace = n1.oid
INNER JOIN pg_catalog.pg_proc p2 ON t.tmpllexize = p2.oid
INNER JOIN pg_catalog.pg_namespace n2 ON p2.pronamespace = n2.oid
             WHERE n.nspname NOT IN ('information_schema')
             AND n.nspname NOT LIKE 'pg_%'";

        /// <summary>
        /// Each parser function is resolved to a name plus its schema. The start, token, end and
        /// lextype functions are inner-joined and so required; the headline function is left-joined
        /// and may come back null.
        /// </summary>
        private const string m_PgTsParser = @"SELECT 
    p.oid, 
    prsname, 
    n.nspname as prsnamespace, 
    prst.proname as prsstart,
    prstn.nspname as prsstartnspname,
    prto.proname as prstoken,
    prton.nspname as prstokennspname,
    prse.proname as prsend, 
    prsen.nspname as prsendnspname,
    prle.proname as prslextype,
    prlen.nspname as prslextypenspname,
    prhe.proname as prsheadline,
    prhen.nspname as prsheadlinenspname
    FROM pg_ts_parser p
    INNER JOIN pg_catalog.pg_namespace n ON n.oid = prsnamespace
    INNER JOIN pg_catalog.pg_proc prst ON p.prsstart = prst.oid
    INNER JOIN pg_catalog.pg_namespace prstn ON prst.pronamespace = prstn.oid
    INNER JOIN pg_catalog.pg_proc prto ON p.prstoken = prto.oid
    INNER JOIN pg_catalog.pg_namespace prton ON prto.pronamespace = prton.oid
    INNER JOIN pg_catalog.pg_proc prse ON p.prsend = prse.oid
    INNER JOIN pg_catalog.pg_namespace prsen ON prse.pronamespace = prsen.oid
    INNER JOIN pg_catalog.pg_proc prle ON p.prslextype = prle.oid
    INNER JOIN pg_catalog.pg_namespace prlen ON prle.pronamespace = prlen.oid
    LEFT JOIN pg_catalog.pg_proc prhe ON prhe.oid = p.prsheadline
    LEFT JOIN pg_catalog.pg_namespace prhen ON prhe.pronamespace = prhen.oid
    WHERE n.nspname NOT IN ('information_schema')
    AND n.nspname NOT LIKE 'pg_%'";

        /// <summary>
        /// Dictionaries with owner name, template name and the template's schema. dictinitoption is
        /// passed through as stored.
        /// </summary>
        private const string m_PgTsDict = @"SELECT t.oid, dictname, n.nspname as dictnamespace, r.rolname as dictowner, tt.tmplname as dicttemplate, n1.nspname as dicttemplatenamespace, dictinitoption
FROM pg_ts_dict  t
INNER JOIN pg_namespace n ON t.dictnamespace = n.oid
INNER JOIN pg_catalog.pg_roles r ON t.dictowner = r.oid
INNER JOIN pg_catalog.pg_ts_template tt ON t.dicttemplate = tt.oid
INNER JOIN pg_catalog.pg_namespace n1 ON tt.tmplnamespace = n1.oid
WHERE n.nspname NOT IN ('pg_catalog', 'information_schema')
AND n.nspname NOT LIKE 'pg_%'";

        /// <summary>
        /// Text-search configurations with owner, parser name and the parser's schema. The mapping
        /// entries of a configuration are not read.
        /// </summary>
        private const string m_PgTsConfig = @"SELECT t.oid, 
    cfgname, 
    n.nspname as cfgnamespace, 
    r.rolname as cfgowner, 
    tp.prsname,
    n1.nspname as prsnamespace
FROM pg_ts_config t
INNER JOIN pg_catalog.pg_namespace n ON n.oid = t.cfgnamespace
INNER JOIN pg_roles r ON t.cfgowner = r.oid
INNER JOIN pg_ts_parser tp ON t.cfgparser = tp.oid
INNER JOIN pg_catalog.pg_namespace n1 ON tp.prsnamespace = n1.oid
WHERE n.nspname not in ('information_schema')
AND n.nspname not like 'pg_%'";

        /// <summary>
        /// Non-internal triggers with table and function resolved to names and schemas. tgqual is
        /// captured from the trigger definition text: the group between WHEN ( and ) EXECUTE,
        /// needing at least 35 characters before WHEN. A trigger without a WHEN clause gets no
        /// match and a null tgqual.
        /// </summary>
        private const string m_PgTrigger = @"SELECT    
            t.oid, 
            tgname, 
            tgtype, 
            tgenabled,
            c.relname as relationname,
            n.nspname as relationnspname,
            p.proname as functionname,
            n1.nspname as functionnspname,
            ((regexp_match(pg_get_triggerdef(t.oid), '.{35,} WHEN \((.+)\) EXECUTE [PROCEDURE|FUNCTION]'::text))[1])::information_schema.character_data AS tgqual,
            tgoldtable,
            tgnewtable
            FROM pg_trigger t
            inner join pg_catalog.pg_class c on c.oid = tgrelid
            inner join pg_catalog.pg_namespace n on n.oid = c.relnamespace
            inner join pg_catalog.pg_proc p on t.tgfoid = p.oid
            inner join pg_catalog.pg_namespace n1 on n1.oid = p.pronamespace WHERE tgisinternal = FALSE";

        /// <summary>
        /// Identical to m_PgTrigger except for the extra relispartition test, which drops triggers
        /// whose table is a partition.
        /// </summary>
        private const string m_PgTriggerExcludingPartitions = @"SELECT    
            t.oid, 
            tgname, 
            tgtype, 
            tgenabled,
            c.relname as relationname,
            n.nspname as relationnspname,
            p.proname as functionname,
            n1.nspname as functionnspname,
            ((regexp_match(pg_get_triggerdef(t.oid), '.{35,} WHEN \((.+)\) EXECUTE [PROCEDURE|FUNCTION]'::text))[1])::information_schema.character_data AS tgqual,
            tgoldtable,
            tgnewtable
            FROM pg_trigger t
            inner join pg_catalog.pg_class c on c.oid = tgrelid
            inner join pg_catalog.pg_namespace n on n.oid = c.relnamespace
            inner join pg_catalog.pg_proc p on t.tgfoid = p.oid
            inner join pg_catalog.pg_namespace n1 on n1.oid = p.pronamespace 
            WHERE tgisinternal = FALSE AND c.relispartition = FALSE";

        /// <summary>
        /// Pre-10 form: the WHEN text is taken with regexp_matches inside a scalar subquery, and
        /// the transition-table columns are NULL constants so the columns match the newer variants.
        /// </summary>
        private const string m_PgTriggerPre10 = @"SELECT    
            t.oid, 
            tgname, 
            tgtype, 
            tgenabled,
            c.relname as relationname,
            n.nspname as relationnspname,
            p.proname as functionname,
            n1.nspname as functionnspname,
            (SELECT (regexp_matches(pg_get_triggerdef(t.oid), '.{35,} WHEN \((.+)\) EXECUTE [PROCEDURE|FUNCTION]'::text))[1]::information_schema.character_data) AS tgqual,
            NULL AS tgoldtable,
            NULL AS tgnewtable
            FROM pg_trigger t
            inner join pg_catalog.pg_class c on c.oid = tgrelid
            inner join pg_catalog.pg_namespace n on n.oid = c.relnamespace
            inner join pg_catalog.pg_proc p on t.tgfoid = p.oid
            inner join pg_catalog.pg_namespace n1 on n1.oid = p.pronamespace
            WHERE tgisinternal = FALSE";

        /// <summary>
        /// rngcanonical and rngsubdiff are cast to text to return function names. The doubled
        /// quotes in this verbatim string reach SQL as a quoted identifier "collation". Collation
        /// and operator class are left-joined, so a range without either gets nulls.
        /// </summary>
        private const string m_PgRange = @"select rngtypid, n.nspname, t.typname as rangename, t1.typname as subtypename, c.collname as ""collation"", o.opcname as suboperator, rngcanonical::text, rngsubdiff::text
from
pg_catalog.pg_range r
inner join pg_catalog.pg_type t on r.rngtypid = t.oid
inner join pg_catalog.pg_type t1 on r.rngsubtype = t1.oid
inner join pg_catalog.pg_namespace n on t.typnamespace = n.oid
left outer join pg_catalog.pg_collation c on r.rngcollation = c.oid
left outer join pg_catalog.pg_opclass o on r.rngsubopc = o.oid 
WHERE n.nspname NOT LIKE 'pg_%' AND n.nspname != 'information_schema'";

        /// <summary>
        /// Operator families with method, owner and schema names. Families recorded in pg_depend as
        /// members of an extension are excluded by comparing the regclass text of classid and
        /// refclassid.
        /// </summary>
        private const string m_PgOpFamily = @"SELECT
            o.oid
            , a.amname as opfmethod
            , opfname
            , n.nspname as opfnamespace
            , r.rolname as opfowner
            FROM pg_opfamily o
            INNER JOIN pg_catalog.pg_namespace n ON o.opfnamespace = n.oid
            INNER JOIN pg_catalog.pg_roles r ON o.opfowner = r.oid
            INNER JOIN pg_catalog.pg_am a ON o.opfmethod = a.oid
             WHERE n.nspname NOT IN ('information_schema')
             AND n.nspname NOT LIKE 'pg_%'
             AND o.oid NOT IN (
                          select objid from pg_catalog.pg_depend 
                          where refclassid::regclass::text = 'pg_extension' 
                          and classid::regclass::text = 'pg_opfamily'
             )";

        /// <summary>
        /// Only operator classes whose opcdefault is false or null, from every schema; every column
        /// except oid is a raw oid or flag.
        /// </summary>
        private const string m_PgOpClass = @"SELECT o.oid, opcmethod, opcname, opcnamespace, opcowner, opcfamily, opcintype,
             opcdefault, opckeytype
             FROM pg_opclass o WHERE opcdefault IS NOT TRUE";

        /// <summary>
        /// Every inheritance row with the parent's name and schema. There is no WHERE clause, so
        /// anything appended attaches to the last ON condition.
        /// </summary>
        private const string m_PgInherits = @"SELECT
            inhrelid,
            inhparent,
            c.relname as parentName,
            n.nspname as parentSchemaName,
            inhseqno 
            FROM pg_inherits
            INNER JOIN pg_class c ON c.oid = inhparent
            INNER JOIN pg_namespace n ON  c.relnamespace = n.oid";

        /// <summary>
        /// One row per (index, table column) pair whose column number appears in indkey. attnum
        /// &gt; 0 skips system columns, and the ON clause carries the ANY test alongside the
        /// namespace join.
        /// </summary>
        private const string m_PgClassIndexAttribute = @"SELECT i.indexrelid as indexOid, a.attname, a.attnum 
     FROM pg_catalog.pg_attribute a
     INNER JOIN pg_catalog.pg_index i ON i.indrelid = a.attrelid
     INNER JOIN pg_catalog.pg_class c ON i.indrelid = c.oid
     INNER JOIN pg_catalog.pg_namespace n ON n.oid = c.relnamespace
     AND a.attnum = ANY (i.indkey)
     WHERE a.attnum > 0
     AND n.nspname NOT IN ('pg_catalog', 'information_schema')
     AND n.nspname NOT LIKE 'pg_%'";

        /// <summary>
        /// Indexes that do not back a primary-key or unique constraint: the left join on
        /// pg_constraint plus conindid IS NULL works as an anti-join. When the index has no
        /// tablespace row, coalesce falls back to the current database's default tablespace name.
        /// </summary>
        private const string m_PgClassIndex = @"SELECT
              indexrelid as oid
            , cl.relname as indexName
            , cl1.relname as tableName
            , n.nspname as schemaName
            , am.amname as accessMethodName
            , coalesce(tab.spcname, (SELECT tab1.spcname 
                                     FROM pg_catalog.pg_database d 
                                     INNER JOIN pg_catalog.pg_tablespace tab1 
                                     ON d.dattablespace = tab1.oid
                                     WHERE d.datname = current_database())) as tablespace
            , indrelid
            , indnatts
            , indnkeyatts
            , indisunique
            , indisexclusion
            , indimmediate
            , indkey::text
            , indclass::text
            , pg_get_expr(indexprs, indrelid) as indexpr
            , pg_get_expr(indpred, indrelid, true) as indpred
            , obj_description(indexrelid, 'pg_class') as comment
        FROM pg_index i
        INNER JOIN pg_class cl ON cl.oid = i.indexrelid
        INNER JOIN pg_class cl1 ON cl1.oid = i.indrelid
        INNER JOIN pg_am am ON cl.relam = am.oid
        INNER JOIN pg_catalog.pg_namespace n ON n.oid = cl.relnamespace
        LEFT JOIN pg_catalog.pg_tablespace tab ON tab.oid = cl.reltablespace
        LEFT JOIN pg_constraint c ON i.indexrelid = c.conindid AND c.contype IN ('p', 'u')
        WHERE c.conindid IS NULL
        AND n.nspname NOT IN ('pg_catalog', 'information_schema')
        AND n.nspname NOT LIKE 'pg_%'
        AND cl.relname NOT LIKE 'pg_%'";

        /// <summary>
        /// Same as m_PgClassIndex except that indnkeyatts is returned as a copy of indnatts, so all
        /// index columns count as key columns.
        /// </summary>
        private const string m_PgClassIndexPre11 = @"SELECT
              indexrelid as oid
            , cl.relname as indexName
            , cl1.relname as tableName
            , n.nspname as schemaName
            , am.amname as accessMethodName
            , coalesce(tab.spcname, (SELECT tab1.spcname 
                                     FROM pg_catalog.pg_database d 
                                     INNER JOIN pg_catalog.pg_tablespace tab1 
                                     ON d.dattablespace = tab1.oid
                                     WHERE d.datname = current_database())) as tablespace
            , indrelid
            , indnatts
            , indnatts as indnkeyatts
            , indisunique
            , indisexclusion
            , indimmediate
            , indkey::text
            , indclass::text
            , pg_get_expr(indexprs, indrelid) as indexpr
            , pg_get_expr(indpred, indrelid, true) as indpred
            , obj_description(indexrelid, 'pg_class') as comment
        FROM pg_index i
        INNER JOIN pg_class cl ON cl.oid = i.indexrelid
        INNER JOIN pg_class cl1 ON cl1.oid = i.indrelid
        INNER JOIN pg_am am ON cl.relam = am.oid
        INNER JOIN pg_catalog.pg_namespace n ON n.oid = cl.relnamespace
        LEFT JOIN pg_catalog.pg_tablespace tab ON tab.oid = cl.reltablespace
        LEFT JOIN pg_constraint c ON i.indexrelid = c.conindid AND c.contype IN ('p', 'u')
        WHERE c.conindid IS NULL
        AND n.nspname NOT IN ('pg_catalog', 'information_schema')
        AND n.nspname NOT LIKE 'pg_%'
        AND cl.relname NOT LIKE 'pg_%'";

        /// <summary>
        /// Adds cl1.relispartition = false, which drops indexes whose table is a partition.
        /// </summary>
        private const string m_PgClassIndexIgnoringTablePartitions = @"SELECT
              indexrelid as oid
            , cl.relname as indexName
            , cl1.relname as tableName
            , n.nspname as schemaName
            , am.amname as accessMethodName
            , coalesce(tab.spcname, (SELECT tab1.spcname 
                                     FROM pg_catalog.pg_database d 
                                     INNER JOIN pg_catalog.pg_tablespace tab1 
                                     ON d.dattablespace = tab1.oid
                                     WHERE d.datname = current_database())) as tablespace
            , indrelid
            , indnatts
            , indnkeyatts
            , indisunique
            , indisexclusion
            , indimmediate
            , indkey::text
            , indclass::text
            , pg_get_expr(indexprs, indrelid) as indexpr
            , pg_get_expr(indpred, indrelid, true) as indpred
            , obj_description(indexrelid, 'pg_class') as comment
        FROM pg_index i
        INNER JOIN pg_class cl ON cl.oid = i.indexrelid
        INNER JOIN pg_class cl1 ON cl1.oid = i.indrelid
        INNER JOIN pg_am am ON cl.relam = am.oid
        INNER JOIN pg_catalog.pg_namespace n ON n.oid = cl.relnamespace
        LEFT JOIN pg_catalog.pg_tablespace tab ON tab.oid = cl.reltablespace
        LEFT JOIN pg_constraint c ON i.indexrelid = c.conindid AND c.contype IN ('p', 'u')
        WHERE c.conindid IS NULL 
        AND n.nspname NOT IN ('pg_catalog', 'information_schema')
        AND n.nspname NOT LIKE 'pg_%'
        AND cl.relname NOT LIKE 'pg_%'
        AND cl1.relispartition = false";

        /// <summary>
        /// Pre-11 counterpart of the partition-excluding text: key-column count copied from
        /// indnatts, plus the relispartition test on the table.
        /// </summary>
        private const string m_PgClassIndexIgnoringTablePartitionsPre11 = @"SELECT
              indexrelid as oid
            , cl.relname as indexName
            , cl1.relname as tableName
            , n.nspname as schemaName
            , am.amname as accessMethodName
            , coalesce(tab.spcname, (SELECT tab1.spcname 
                                     FROM pg_catalog.pg_database d 
                                     INNER JOIN pg_catalog.pg_tablespace tab1 
                                     ON d.dattablespace = tab1.oid
                                     WHERE d.datname = current_database())) as tablespace
            , indrelid
            , indnatts
            , indnatts as indnkeyatts
            , indisunique
            , indisexclusion
            , indimmediate
            , indkey::text
            , indclass::text
            , pg_get_expr(indexprs, indrelid) as indexpr
            , pg_get_expr(indpred, indrelid, true) as indpred
            , obj_description(indexrelid, 'pg_class') as comment
        FROM pg_index i
        INNER JOIN pg_class cl ON cl.oid = i.indexrelid
        INNER JOIN pg_class cl1 ON cl1.oid = i.indrelid
        INNER JOIN pg_am am ON cl.relam = am.oid
        INNER JOIN pg_catalog.pg_namespace n ON n.oid = cl.relnamespace
        LEFT JOIN pg_catalog.pg_tablespace tab ON tab.oid = cl.reltablespace
        LEFT JOIN pg_constraint c ON i.indexrelid = c.conindid AND c.contype IN ('p', 'u')
        WHERE c.conindid IS NULL 
        AND n.nspname NOT IN ('pg_catalog', 'information_schema')
        AND n.nspname NOT LIKE 'pg_%'
        AND cl.relname NOT LIKE 'pg_%'
        AND cl1.relispartition = false";

        /// <summary>
        /// Foreign tables (relkind f) with server name and options, with the same table-level
        /// columns as the ordinary-table query. Primary key and partitioning details come from left
        /// joins, so they are null when absent, and relhasoids is a constant false.
        /// </summary>
        private const string m_PgForeignTable = @"   SELECT
            ftrelid
            , fs.srvname as ftserver
            , ftoptions
                         ,c.relname
             ,n.nspname as relnamespace
             ,t.typname as reloftype
             ,r.rolname as relowner
             ,coalesce(tab.spcname, (SELECT tab1.spcname 
                                     FROM pg_catalog.pg_database d 
                                     INNER JOIN pg_catalog.pg_tablespace tab1 
                                     ON d.dattablespace = tab1.oid
                                     WHERE d.datname = current_database())) as reltablespace
             ,c1.relname as clusteredonindex
             ,c.relpersistence
             ,c.relkind
             ,false as relhasoids
             ,c.relrowsecurity
             ,c.relforcerowsecurity
             ,c.relispopulated
             ,c.relreplident
             ,c.relacl::text
             ,c.reloptions
             ,obj_description(c.oid, 'pg_class') as comment
             ,con.conname as primaryKeyName
             ,con.conkey as primaryKeyCols
             ,c2.reloptions as primaryKeyOptions
             ,con.condeferrable as primaryKeyDeferrable
             ,con.condeferred as primaryKeyDeferred
             ,p.partstrat as partitionedBy
             ,p.partattrs as partitioningColumns
            FROM pg_foreign_table f 
            INNER JOIN pg_class c ON f.ftrelid = c.oid
            INNER JOIN pg_catalog.pg_foreign_server fs on fs.oid = f.ftserver
              INNER JOIN pg_catalog.pg_namespace n ON c.relnamespace = n.oid
              INNER JOIN pg_catalog.pg_roles r on c.relowner = r.oid
              LEFT JOIN pg_catalog.pg_type t ON c.reloftype = t.oid
              LEFT JOIN pg_catalog.pg_tablespace tab ON c.reltablespace = tab.oid
              left join pg_catalog.pg_index i on c.oid = i.indrelid and i.indisclustered = true
              left join pg_catalog.pg_class c1 on i.indexrelid = c1.oid
              LEFT JOIN pg_catalog.pg_constraint con ON  con.conrelid = c.oid AND con.contype = 'p'
              LEFT JOIN pg_catalog.pg_class c2 ON c2.oid = con.conindid
              LEFT JOIN pg_catalog.pg_partitioned_table p ON p.partrelid = c.oid
              WHERE c.relkind in ('f')
              AND n.nspname NOT IN ('pg_catalog', 'information_schema')
              AND n.nspname NOT LIKE 'pg_%'
              AND c.relname NOT LIKE 'pg_%'
";

        /// <summary>
        /// Pre-10 foreign tables: row-security flags are false, relispopulated is true, replica
        /// identity is 'n' and the partition columns are null, so the column list matches
        /// m_PgForeignTable.
        /// </summary>
        private const string m_PgForeignTablePre10 = @"   SELECT
            ftrelid
            , fs.srvname as ftserver
            , ftoptions
                         ,c.relname
             ,n.nspname as relnamespace
             ,t.typname as reloftype
             ,r.rolname as relowner
             ,coalesce(tab.spcname, (SELECT tab1.spcname
                                     FROM pg_catalog.pg_database d
                                     INNER JOIN pg_catalog.pg_tablespace tab1
                                     ON d.dattablespace = tab1.oid
                                     WHERE d.datname = current_database())) as reltablespace
             ,c1.relname as clusteredonindex
             ,c.relpersistence
             ,c.relkind
             ,false as relhasoids
             ,false as relrowsecurity
             ,false as relforcerowsecurity
             ,true as relispopulated
             ,'n' as relreplident
             ,c.relacl::text
             ,c.reloptions
             ,obj_description(c.oid, 'pg_class') as comment
             ,con.conname as primaryKeyName
             ,con.conkey as primaryKeyCols
             ,c2.reloptions as primaryKeyOptions
             ,con.condeferrable as primaryKeyDeferrable
             ,con.condeferred as primaryKeyDeferred
             ,null as partitionedBy
             ,null as partitioningColumns
            FROM pg_foreign_table f
            INNER JOIN pg_class c ON f.ftrelid = c.oid
            INNER JOIN pg_catalog.pg_foreign_server fs on fs.oid = f.ftserver
              INNER JOIN pg_catalog.pg_namespace n ON c.relnamespace = n.oid
              INNER JOIN pg_catalog.pg_roles r on c.relowner = r.oid
              LEFT JOIN pg_catalog.pg_type t ON c.reloftype = t.oid
              LEFT JOIN pg_catalog.pg_tablespace tab ON c.reltablespace = tab.oid
              left join pg_catalog.pg_index i on c.oid = i.indrelid and i.indisclustered = true
              left join pg_catalog.pg_class c1 on i.indexrelid = c1.oid
              LEFT JOIN pg_catalog.pg_constraint con ON  con.conrelid = c.oid AND con.contype = 'p'
              LEFT JOIN pg_catalog.pg_class c2 ON c2.oid = con.conindid
              WHERE c.relkind in ('f')
              AND n.nspname NOT IN ('pg_catalog', 'information_schema')
              AND n.nspname NOT LIKE 'pg_%'
              AND c.relname NOT LIKE 'pg_%'
";

        /// <summary>
        /// Columns named in any extended statistics object across the database, ordered by column
        /// number only. Rows from different tables are interleaved by that number.
        /// </summary>
        private const string m_PgStatisticsAttribute = @"SELECT a.attrelid, a.attname FROM pg_attribute a 
INNER JOIN pg_class c 
ON a.attrelid = c.oid
INNER JOIN pg_catalog.pg_statistic_ext s ON s.stxrelid = c.oid AND a.attnum = ANY(s.stxkeys)
ORDER BY a.attnum";

        /// <summary>
        /// Pre-10 foreign-table columns: the default comes from adsrc and attidentity is a single
        /// space. There is no attgenerated column, the same as the newer foreign-table text.
        /// </summary>
        private const string m_PgForeignTableAttributePre10 = @"SELECT
              attrelid
             ,attname
             ,atttypid
             ,t.typname as datatypename
             ,n1.nspname as datatypeschema
             ,t.typstorage as typstorage
             ,attstattarget
             ,attlen
             ,attnum
             ,attndims
             ,attcacheoff
             ,atttypmod
             ,attbyval
             ,attstorage
             ,attalign
             ,attnotnull
             ,atthasdef
             ,ad.adsrc as columnDefault
             ,attisdropped
             ,' ' as attidentity
             ,attislocal
             ,attinhcount
             ,attcollation
             ,col.collname as collationName
             ,n2.nspname as collationSchema
             ,attacl::text
             ,attoptions
             ,attfdwoptions
             ,col_description(attrelid, attnum) as comment
             ,c.contype
             FROM pg_attribute a
             INNER JOIN pg_class c1 ON c1.oid = attrelid
             INNER JOIN pg_namespace n ON c1.relnamespace = n.oid
             INNER JOIN pg_type t on t.oid = a.atttypid
             INNER JOIN pg_namespace n1 ON t.typnamespace = n1.oid
             LEFT JOIN pg_constraint c 
                ON a.attrelid = c.conrelid 
                AND a.attnum = ANY (c.conkey)
                AND c.contype = 'p'
             LEFT JOIN pg_catalog.pg_attrdef ad
                ON a.attrelid = ad.adrelid
                AND a.attnum = ad.adnum
             LEFT JOIN pg_catalog.pg_collation col
                ON a.attcollation = col.oid
             LEFT JOIN pg_catalog.pg_namespace n2 
                ON n2.oid = col.collnamespace
             WHERE attnum > 0
             AND n.nspname NOT IN ('pg_catalog', 'information_schema')
             AND n.nspname NOT LIKE 'pg_%'
             AND c1.relkind in ('f')
             AND attisdropped = false
             {0}
             ORDER BY attrelid, attnum;";

        /// <summary>
        /// Foreign-table columns on 10 and later, with the default rebuilt through pg_get_expr. As
        /// in the other attribute texts, contype is 'p' only for columns in the primary key, via
        /// the left join limited to contype 'p'.
        /// </summary>
        private const string m_PgForeignTableAttribute = @"SELECT
              attrelid
             ,attname
             ,atttypid
             ,t.typname as datatypename
             ,n1.nspname as datatypeschema
             ,t.typstorage as typstorage
             ,attstattarget
             ,attlen
             ,attnum
             ,attndims
             ,attcacheoff
             ,atttypmod
             ,attbyval
             ,attstorage
             ,attalign
             ,attnotnull
             ,atthasdef
             ,pg_get_expr(adbin, adrelid)  as columnDefault
             ,attisdropped
             ,attidentity
             ,attislocal
             ,attinhcount
             ,attcollation
             ,col.collname as collationName
             ,n2.nspname as collationSchema
             ,attacl::text
             ,attoptions
             ,attfdwoptions
             ,col_description(attrelid, attnum) as comment
             ,c.contype
             FROM pg_attribute a
             INNER JOIN pg_class c1 ON c1.oid = attrelid
             INNER JOIN pg_namespace n ON c1.relnamespace = n.oid
             INNER JOIN pg_type t on t.oid = a.atttypid
             INNER JOIN pg_namespace n1 ON t.typnamespace = n1.oid
             LEFT JOIN pg_constraint c 
                ON a.attrelid = c.conrelid 
                AND a.attnum = ANY (c.conkey)
                AND c.contype = 'p'
             LEFT JOIN pg_catalog.pg_attrdef ad
                ON a.attrelid = ad.adrelid
                AND a.attnum = ad.adnum
             LEFT JOIN pg_catalog.pg_collation col
                ON a.attcollation = col.oid
             LEFT JOIN pg_catalog.pg_namespace n2 
                ON n2.oid = col.collnamespace
             WHERE attnum > 0
             AND n.nspname NOT IN ('pg_catalog', 'information_schema')
             AND n.nspname NOT LIKE 'pg_%'
             AND c1.relkind in ('f')
             AND attisdropped = false
             {0}
             ORDER BY attrelid, attnum;";

        /// <summary>
        /// All foreign servers with owner and wrapper resolved to names; options and ACL come back
        /// as stored or cast to text.
        /// </summary>
        private const string m_PgForeignServer = @"SELECT
            f.oid
            , srvname
            , r.rolname as srvowner
            , fdw.fdwname as srvfdw
            , srvtype
            , srvversion
            , srvacl::text
            , srvoptions
            FROM pg_foreign_server f 
            INNER JOIN pg_roles r ON f.srvowner=r.oid
            INNER JOIN pg_catalog.pg_foreign_data_wrapper fdw ON f.srvfdw = fdw.oid";

        /// <summary>
        /// Wrappers not recorded as extension members (deptype 'e'). Handler and validator are
        /// left-joined, so either may be null.
        /// </summary>
        private const string m_PgForeignDataWrapper = @"SELECT
            f.oid
            , fdwname
            , r.rolname as fdwowner
            , p.proname as fdwhandler
            , p1.proname as fdwvalidator
            , fdwacl::text
            , fdwoptions
            FROM pg_foreign_data_wrapper f 
            INNER JOIN pg_roles r ON f.fdwowner = r.oid 
            LEFT JOIN pg_catalog.pg_proc p ON f.fdwhandler=p.oid
            LEFT JOIN pg_catalog.pg_proc p1 ON f.fdwvalidator=p1.oid
            WHERE f.oid NOT IN (SELECT objid FROM pg_depend WHERE deptype = 'e')";

        /// <summary>
        /// Extensions not installed in system schemas, with owner and namespace returned as oids
        /// plus the schema name.
        /// </summary>
        private const string m_PgExtension = @"SELECT
            e.oid
            , extname
            , extowner
            , extnamespace
            , n.nspname as schemaname
            , extrelocatable
            , extversion
            , extconfig
            , extcondition
            FROM pg_extension e
            INNER JOIN pg_namespace n ON n.oid = e.extnamespace
            WHERE n.nspname NOT IN ('pg_catalog', 'information_schema')
            AND n.nspname NOT LIKE 'pg_%'";

        /// <summary>
        /// Every enum label in the database, ordered so that labels of one type arrive together and
        /// in their sort order.
        /// </summary>
        private const string m_PgEnumLabels = @"SELECT
            oid
            , enumtypid
            , enumsortorder
            , enumlabel
            FROM pg_enum 
            ORDER BY enumtypid, enumsortorder";

        /// <summary>
        /// Encodings are converted from numbers to names with pg_encoding_to_char; conproc is cast
        /// to text to return the function name.
        /// </summary>
        private const string m_PgConversion = @"SELECT
            c.oid
            , conname
            , r.rolname as owner
            , n.nspname as schemaname
            , connamespace
            , conowner
            , pg_encoding_to_char(conforencoding) as conforencoding
            , pg_encoding_to_char(contoencoding) as contoencoding
            , conproc::text
            , condefault
            FROM pg_conversion c
            INNER JOIN pg_namespace n on c.connamespace = n.oid
            INNER JOIN pg_roles r on c.conowner = r.oid
            WHERE n.nspname NOT IN ('pg_catalog', 'information_schema')
            AND n.nspname not like 'pg_%'";

        /// <summary>
        /// Event triggers with owner and function names. Both joins are inner, and the {0} is
        /// always filled with empty text.
        /// </summary>
        private const string m_PgEventTrigger = @"SELECT
            evtname
            , evtevent
            , evtowner
            , evtfoid
            , evtenabled
            , evttags
            , r.rolname as owner
            , p.proname as functionname
            FROM pg_event_trigger t
            INNER JOIN pg_roles r ON t.evtowner = r.oid
            INNER JOIN pg_proc p ON p.oid = t.evtfoid {0};";

        /// <summary>
        /// Casts where at least one side is not a base type and the oid is at least 16384. Casts
        /// with an internal dependency, or recorded as extension members, are excluded.
        /// </summary>
        private const string m_PgCast = @"            SELECT
            c.oid
            , castsource
            , casttarget
            , castfunc::regproc::text
            , t.typname as sourcetypename
            , t2.typname as targettypename
            , castcontext
            , castmethod
            FROM pg_cast c
            INNER JOIN pg_type t ON c.castsource = t.oid
            INNER JOIN pg_type t2 ON c.casttarget = t2.oid
            WHERE (t.typtype != 'b' OR t2.typtype !='b')
            AND c.oid >= 16384
            AND c.oid NOT IN (select objid from pg_catalog.pg_depend where classid = 'pg_cast'::regclass and deptype = 'i')
            AND c.oid NOT IN (
                          select objid from pg_catalog.pg_depend 
                          where refclassid::regclass::text = 'pg_extension' 
                          and classid::regclass::text = 'pg_cast'
             )";

        /// <summary>
        /// Memberships with role, member and grantor names. Because all three joins are inner, a
        /// row whose grantor has no pg_roles row is not returned.
        /// </summary>
        private const string m_PgAuthMembers = @"select am.roleid, au.rolname as role, au1.rolname as member, au2.rolname as grantor, am.admin_option
FROM pg_auth_members am
inner join pg_roles au on am.roleid = au.oid
inner join pg_roles au1 on am.member = au1.oid
inner join pg_roles au2 on am.grantor = au2.oid {0};";

        /// <summary>
        /// Aggregates with owner, transition function and transition type resolved to names and
        /// schemas. Those whose oid appears as an extension member in pg_depend are excluded.
        /// </summary>
        private const string m_PgAggregate = @"SELECT p.proname as aggname,
       n.nspname as aggschema,
       r.rolname as owner,
       p1.proname as sfuncname,
       n1.nspname as sfuncschema,
       t.typname as stypename,
       n2.nspname as stypeschema
       FROM pg_catalog.pg_aggregate a
inner join pg_proc p on a.aggfnoid = p.oid
inner join pg_namespace n on p.pronamespace = n.oid
inner join pg_roles r on p.proowner = r.oid
inner join pg_proc p1 on a.aggtransfn = p1.oid
inner join pg_namespace n1 on p1.pronamespace = n1.oid
inner join pg_type t on a.aggtranstype = t.oid
inner join pg_namespace n2 on t.typnamespace = n2.oid
            WHERE n.nspname not in ('information_schema')
            AND n.nspname not like 'pg_%'
            AND p.oid NOT IN (SELECT objid FROM pg_depend WHERE deptype = 'e')";

        /// <summary>
        /// Operators with every referenced type, operator and function resolved to a name and
        /// schema, left-joined where the reference may be absent. Extension members are excluded
        /// through pg_depend, with one extension named in the query exempted.
        /// </summary>
        private const string m_PgOperator = @"SELECT
                o.oid
                , o.oprname
                , n.nspname as oprnamespace
                , r.rolname as oprowner
                , o.oprkind
                , o.oprcanmerge
                , o.oprcanhash
                , t.typname as oprleft
                , n2.nspname as oprleftnspname
                , t1.typname as oprright
                , n3.nspname as oprrightnspname
                , t2.typname as oprresult
                , o1.oprname as oprcom
                , n4.nspname as oprcomnspname
                , o2.oprname as oprnegate
                , n5.nspname as oprnegatenspname
                , p.proname as oprcode
                , n1.nspname as oprCodeNspName
                , p1.proname as oprrest
                , n6.nspname as oprrestnspname
                , p2.proname as oprjoin
                , n7.nspname as oprjoinnspname
            FROM pg_operator o
            inner join pg_catalog.pg_namespace n on o.oprnamespace = n.oid
            inner join pg_catalog.pg_roles r on o.oprowner = r.oid
            left join pg_catalog.pg_type t on o.oprleft = t.oid
            left join pg_catalog.pg_namespace n2 on t.typnamespace = n2.oid
            left join pg_catalog.pg_type t1 on o.oprright = t1.oid
            left join pg_catalog.pg_namespace n3 on t1.typnamespace = n3.oid
            left join pg_catalog.pg_type t2 on o.oprresult = t2.oid
            left join pg_catalog.pg_operator o1 on o.oprcom = o1.oid
            left join pg_catalog.pg_namespace n4 on o1.oprnamespace = n4.oid
            left join pg_catalog.pg_operator o2 on o.oprnegate = o2.oid
            left join pg_catalog.pg_namespace n5 on o2.oprnamespace = n5.oid
            left join pg_catalog.pg_proc p on o.oprcode = p.oid
            inner join pg_catalog.pg_namespace n1 on p.pronamespace = n1.oid
            left join pg_catalog.pg_proc p1 on o.oprrest = p1.oid
            left join pg_catalog.pg_namespace n6 on p1.pronamespace = n6.oid
            left join pg_catalog.pg_proc p2 on o.oprjoin = p2.oid
            left join pg_catalog.pg_namespace n7 on p2.pronamespace = n7.oid
            WHERE n.nspname not in ('information_schema')
            AND n.nspname not like 'pg_%'
            AND o.oid not in (
                          select objid from pg_catalog.pg_depend 
                          where refclassid::regclass::text = 'pg_extension' 
                          and classid::regclass::text = 'pg_operator'
                          and refobjid::regclass::text != 'citus'
             )";

        /// <summary>
        /// Every constraint kind outside pg_catalog and information_schema, with consrc rebuilt by
        /// pg_get_constraintdef. The referenced table name and schema are null when confrelid
        /// matches nothing. indtablespace falls back to the database default like the index
        /// queries.
        /// </summary>
        private const string m_PgConstraint = @"SELECT
                con.oid
                , conname
                , connamespace
                , contype
                , condeferrable
                , condeferred
                , convalidated
                , conrelid
                , contypid
                , conindid
                , confrelid
                , c1.relname as referencedTableName
                , n1.nspname as referencedTableSchema
                , confupdtype
                , confdeltype
                , confmatchtype
                , conislocal
                , coninhcount
                , connoinherit
                , conkey
                , confkey
                , conpfeqop
                , conppeqop
                , conffeqop
                , conexclop
                , conbin::text
                , pg_get_constraintdef(con.oid, true) as consrc
                , coalesce(tab.spcname, (SELECT tab1.spcname 
                                     FROM pg_catalog.pg_database d 
                                     INNER JOIN pg_catalog.pg_tablespace tab1 
                                     ON d.dattablespace = tab1.oid
                                     WHERE d.datname = current_database())) as indtablespace
                
            FROM pg_constraint con
            LEFT JOIN pg_catalog.pg_class c ON con.conindid = c.oid 
            LEFT JOIN pg_catalog.pg_tablespace tab ON c.reltablespace = tab.oid
            LEFT JOIN pg_catalog.pg_class c1 ON con.confrelid = c1.oid
            LEFT JOIN pg_catalog.pg_namespace n1 ON c1.relnamespace = n1.oid
            INNER JOIN pg_catalog.pg_namespace n ON n.oid = con.connamespace
            WHERE n.nspname NOT IN ('pg_catalog', 'information_schema')";

        /// <summary>
        /// Views (relkind v) and the relations they depend on through their rewrite rule: views,
        /// tables, materialized views or partitioned tables. A view's reference to itself is
        /// excluded, and DISTINCT collapses column-level duplicates to one row per pair.
        /// </summary>
        private const string PgViewDependencies = @"select distinct c.oid, n.nspname as viewnspname, c.relname as viewname, c1.relname as depname, n1.nspname as depnspname, c1.relkind as depKind
from pg_depend d
inner join pg_rewrite r on r.oid = d.objid
inner join pg_catalog.pg_class c on r.ev_class = c.oid and c.relkind = 'v'
inner join pg_catalog.pg_namespace n on c.relnamespace = n.oid
inner join pg_catalog.pg_class c1 on d.refobjid = c1.oid and c1.relkind in ('v', 'r', 'm', 'p')
inner join pg_catalog.pg_namespace n1 on c1.relnamespace = n1.oid
where n.nspname not in ('pg_catalog', 'information_schema') and d.deptype = 'n' and c.oid != d.refobjid;";

        /// <summary>
        /// Tablespaces other than those named 'pg_%', with owner, location from
        /// pg_tablespace_location and comment from shobj_description.
        /// </summary>
        private const string m_PgTablespace = @"SELECT
            t.oid
            , spcname
            , r.rolname as owner
            , spcowner
            , spcacl::text
            , spcoptions
            , pg_tablespace_location(t.oid) as spclocation
            , shobj_description(t.oid, 'pg_tablespace') as comment
            FROM pg_tablespace t
            INNER JOIN pg_roles r ON t.spcowner = r.oid
            WHERE spcname NOT LIKE 'pg_%'";

        /// <summary>
        /// Access methods whose handler function lives outside system schemas. amhandler is cast to
        /// text for the function name, and the schema filter appended by PgAm tests that function's
        /// schema.
        /// </summary>
        private const string m_PgAm = @"             SELECT
            a.oid
            , amname
            , amhandler::text
            , amtype
            , n.nspname as nspname
        FROM pg_am a
        inner join pg_proc p on a.amhandler = p.oid
        inner join pg_namespace n on p.pronamespace = n.oid
        WHERE n.nspname NOT IN ('pg_catalog', 'information_schema')
        AND n.nspname NOT LIKE 'pg_%'";

        /// <summary>
        /// Older-server access methods: every pg_am row, with an empty handler, type 'i' and an
        /// empty schema name filled in so the columns match m_PgAm.
        /// </summary>
        private const string m_PgAmPre96 = @"SELECT
            oid
            , amname
            , '' as amhandler
            , 'i' as amtype
            , '' as nspname

        FROM pg_am";

        /// <summary>
        /// Pre-10 collations, with collprovider fixed to 'c' so the columns match m_PgCollation.
        /// </summary>
        private const string m_PgCollationPre10 = @"SELECT
                  c.oid
                , collname
                , collnamespace
                , n.nspname as schemaname
                , r.rolname as owner
                , collowner
                , collencoding
                , collcollate
                , collctype
                , 'c' as collprovider
            FROM pg_collation c
            INNER JOIN pg_namespace n ON n.oid = c.collnamespace
            INNER JOIN pg_roles r on r.oid = c.collowner
            WHERE n.nspname NOT IN ('pg_catalog', 'information_schema')
            AND n.nspname NOT LIKE 'pg_%'";

        /// <summary>
        /// Collations outside system schemas with owner and schema names; collencoding, collcollate
        /// and collctype are read as stored.
        /// </summary>
        private const string m_PgCollation = @"SELECT
                  c.oid
                , collname
                , collnamespace
                , n.nspname as schemaname
                , r.rolname as owner
                , collowner
                , collencoding
                , collcollate
                , collctype
                , collprovider
            FROM pg_collation c
            INNER JOIN pg_namespace n ON n.oid = c.collnamespace
            INNER JOIN pg_roles r on r.oid = c.collowner
            WHERE n.nspname NOT IN ('pg_catalog', 'information_schema')
            AND n.nspname NOT LIKE 'pg_%'";

        /// <summary>
        /// Functions outside system schemas whose names do not match 'pg_%', minus extension
        /// members (one extension exempted) and functions with an internal dependency. prokind is
        /// the constant 'f' so the columns match the 11+ text.
        /// </summary>
        private const string m_PgFunctionPre11 = @"SELECT
                  p.oid
                , proname
                , n.nspname as pronamespace
                , r.rolname as proowner
                , l.lanname as prolang
                , procost
                , prorows
                , prosecdef
                , proleakproof
                , proisstrict
                , proiswindow
                , proretset
                , provolatile
                , pronargdefaults
                , t.typname as prorettype
                , n2.nspname as prorettypeschema
                , proargtypes::text
                , proallargtypes
                , proargmodes
                , proargnames
                , pg_catalog.pg_get_expr(proargdefaults, 0) as proargdefaults
                , prosrc
                , probin
                , proconfig
                , proacl::text
                , 'f' as prokind
                , proparallel
                , obj_description(p.oid, 'pg_proc') as comment
               FROM pg_proc p
               INNER JOIN pg_catalog.pg_namespace n ON n.oid = p.pronamespace
               INNER JOIN pg_catalog.pg_roles r on p.proowner = r.oid
               INNER JOIN pg_catalog.pg_language l on p.prolang = l.oid
               INNER JOIN pg_catalog.pg_type t on t.oid = p.prorettype
               INNER JOIN pg_catalog.pg_namespace n2 on n2.oid = t.typnamespace
                WHERE n.nspname NOT IN ('pg_catalog', 'information_schema')
                AND n.nspname NOT LIKE 'pg_%'
                AND p.proname NOT LIKE 'pg_%'
                AND p.oid NOT IN (SELECT objid 
                                FROM pg_depend d 
                                INNER JOIN pg_extension e 
                                ON d.refobjid = e.oid 
                                AND e.extname != 'citus' 
                                WHERE deptype = 'e')
                AND p.oid NOT IN (SELECT objid FROM pg_depend WHERE classid = 'pg_proc'::regclass AND deptype = 'i')";

        /// <summary>
        /// Same as the 9.6–10 text but proparallel is the constant 'u', so every function reports
        /// the same parallel marker.
        /// </summary>
        private const string m_PgFunctionPre96 = @"SELECT
                  p.oid
                , proname
                , n.nspname as pronamespace
                , r.rolname as proowner
                , l.lanname as prolang
                , procost
                , prorows
                , prosecdef
                , proleakproof
                , proisstrict
                , proiswindow
                , proretset
                , provolatile
                , pronargdefaults
                , t.typname as prorettype
                , n2.nspname as prorettypeschema
                , proargtypes::text
                , proallargtypes
                , proargmodes
                , proargnames
                , pg_catalog.pg_get_expr(proargdefaults, 0) as proargdefaults
                , prosrc
                , probin
                , proconfig
                , proacl::text
                , 'f' as prokind
                , 'u' as proparallel
                , obj_description(p.oid, 'pg_proc') as comment
               FROM pg_proc p
               INNER JOIN pg_catalog.pg_namespace n ON n.oid = p.pronamespace
               INNER JOIN pg_catalog.pg_roles r on p.proowner = r.oid
               INNER JOIN pg_catalog.pg_language l on p.prolang = l.oid
               INNER JOIN pg_catalog.pg_type t on t.oid = p.prorettype
               INNER JOIN pg_catalog.pg_namespace n2 on n2.oid = t.typnamespace
                WHERE n.nspname NOT IN ('pg_catalog', 'information_schema')
                AND n.nspname NOT LIKE 'pg_%'
                AND p.proname NOT LIKE 'pg_%'
                AND p.oid NOT IN (SELECT objid 
                                FROM pg_depend d 
                                INNER JOIN pg_extension e 
                                ON d.refobjid = e.oid 
                                AND e.extname != 'citus' 
                                WHERE deptype = 'e')
                AND p.oid NOT IN (SELECT objid FROM pg_depend WHERE classid = 'pg_proc'::regclass AND deptype = 'i')";

        /// <summary>
        /// 11+ functions limited to prokind f or p; proiswindow is derived from prokind rather than
        /// read. The other exclusions match the older function texts.
        /// </summary>
        private const string m_PgFunction = @"SELECT
                  p.oid
                , proname
                , n.nspname as pronamespace
                , r.rolname as proowner
                , l.lanname as prolang
                , procost
                , prorows
                , prosecdef
                , proleakproof
                , proisstrict
                , CASE WHEN prokind='w' THEN true ELSE false END as proiswindow
                , proretset
                , provolatile
                , pronargdefaults
                , t.typname as prorettype
                , n2.nspname as prorettypeschema
                , proargtypes::text
                , proallargtypes
                , proargmodes
                , proargnames
                , pg_catalog.pg_get_expr(proargdefaults, 0) as proargdefaults
                , prosrc
                , probin
                , proconfig
                , proacl::text
                , prokind
                , proparallel
                , obj_description(p.oid, 'pg_proc') as comment
               FROM pg_proc p
               INNER JOIN pg_catalog.pg_namespace n ON n.oid = p.pronamespace
               INNER JOIN pg_catalog.pg_roles r on p.proowner = r.oid
               INNER JOIN pg_catalog.pg_language l on p.prolang = l.oid
               INNER JOIN pg_catalog.pg_type t on t.oid = p.prorettype
               INNER JOIN pg_catalog.pg_namespace n2 on n2.oid = t.typnamespace
                WHERE p.prokind in ('f', 'p')
                AND n.nspname NOT IN ('pg_catalog', 'information_schema')
                AND n.nspname NOT LIKE 'pg_%'
                AND p.proname NOT LIKE 'pg_%'
                AND p.oid NOT IN (SELECT objid 
                                FROM pg_depend d 
                                INNER JOIN pg_extension e 
                                ON d.refobjid = e.oid 
                                AND e.extname != 'citus' 
                                WHERE deptype = 'e')
                AND p.oid NOT IN (SELECT objid FROM pg_depend WHERE classid = 'pg_proc'::regclass AND deptype = 'i')";

        /// <summary>
        /// Distinct oid, name, array type and schema for every type named in any function's
        /// argument lists, all arguments and input arguments combined with UNION ALL before
        /// DISTINCT.
        /// </summary>
        private const string m_PgFunctionArgumentType = @"
    SELECT distinct typoid as oid, typname, t.typarray, n.nspname as typnamespace
    FROM (  SELECT unnest(proallargtypes) as typoid 
            FROM pg_proc
            UNION ALL
            SELECT unnest(proargtypes) as typoid FROM pg_proc) 
    functionTypes 
    INNER JOIN pg_catalog.pg_type t ON functionTypes.typoid = t.oid
    INNER JOIN pg_catalog.pg_namespace n ON t.typnamespace = n.oid";

        /// <summary>
        /// Standalone composite types: the type must be of type c and its backing pg_class row of
        /// relkind c, so the row types of tables and views are not returned. Extension members are
        /// excluded, with one extension exempted.
        /// </summary>
        private const string m_PgCompositeType = @"SELECT
               t.oid
             , typname
             , n.nspname as typnamespace
             , r.rolname as typowner
             , typrelid
             , typacl::text
             , obj_description(t.oid, 'pg_type') as comment
             FROM pg_type t 
             INNER JOIN pg_roles r ON r.oid = t.typowner
             INNER JOIN pg_class c
                ON c.oid=t.typrelid 
                AND c.relkind = 'c' 
                AND t.typtype = 'c'
             INNER JOIN pg_namespace n 
                ON n.oid = t.typnamespace 
             WHERE n.nspname not in ('information_schema')
                AND n.nspname not like 'pg_%'
                AND t.oid not in (
                          select objid from pg_catalog.pg_depend 
                          where refclassid::regclass::text = 'pg_extension' 
                          and classid::regclass::text = 'pg_type'
                          and refobjid::regclass::text != 'citus'
                )";

        /// <summary>
        /// 15+ database list: datlastsysoid is the constant 0::oid, owner and tablespace are
        /// resolved to names and encoding to its name.
        /// </summary>
        private const string m_PgDatabase = @"SELECT
               d.oid
              ,datname
              ,r.rolname as datdba
              ,pg_encoding_to_char(encoding) as encoding
              ,datcollate
              ,datctype
              ,datistemplate
              ,datallowconn
              ,datconnlimit
              ,0::oid as datlastsysoid
              ,datfrozenxid
              ,t.spcname as dattablespace
              ,datacl::text
              FROM pg_database d
              INNER JOIN pg_roles r ON d.datdba=r.oid 
              INNER JOIN pg_catalog.pg_tablespace t ON d.dattablespace=t.oid";

        /// <summary>
        /// Pre-15 database list reading datlastsysoid from the catalog; otherwise identical to
        /// m_PgDatabase.
        /// </summary>
        private const string m_PgDatabasePre15 = @"SELECT
               d.oid
              ,datname
              ,r.rolname as datdba
              ,pg_encoding_to_char(encoding) as encoding
              ,datcollate
              ,datctype
              ,datistemplate
              ,datallowconn
              ,datconnlimit
              ,datlastsysoid
              ,datfrozenxid
              ,t.spcname as dattablespace
              ,datacl::text
              FROM pg_database d
              INNER JOIN pg_roles r ON d.datdba=r.oid 
              INNER JOIN pg_catalog.pg_tablespace t ON d.dattablespace=t.oid";

        /// <summary>
        /// All namespaces with owner name, ACL text and comment. The {0} is always filled with an
        /// empty string.
        /// </summary>
        private const string m_PgNamespace = @"SELECT
              n.oid
             ,nspname
             ,nspowner
             ,r.rolname as owner
             ,nspacl::text
             ,obj_description(n.oid, 'pg_namespace') as comment
              FROM pg_namespace n
              INNER JOIN pg_roles r ON n.nspowner = r.oid {0};";

        /// <summary>
        /// Pre-9.3 tables: relispopulated is true, row security is false, replica identity is 'n'
        /// and the partition columns are null. Ordinary and partitioned relkinds are both listed,
        /// and extension members are excluded with one extension exempted.
        /// </summary>
        private const string m_PgClassOrdinaryTablePre93 = @"SELECT
              c.oid
             ,c.relname
             ,n.nspname as relnamespace
             ,t.typname as reloftype
             ,r.rolname as relowner
             ,coalesce(tab.spcname, (SELECT tab1.spcname
                                     FROM pg_catalog.pg_database d
                                     INNER JOIN pg_catalog.pg_tablespace tab1
                                     ON d.dattablespace = tab1.oid
                                     WHERE d.datname = current_database())) as reltablespace
             ,c1.relname as clusteredonindex
             ,c.relpersistence
             ,c.relkind
             ,c.relhasoids
             ,false as relrowsecurity
             ,false as relforcerowsecurity
             ,true as relispopulated
             ,'n' as relreplident
             ,c.relacl::text
             ,c.reloptions
             ,obj_description(c.oid, 'pg_class') as comment
             ,con.conname as primaryKeyName
             ,con.conkey as primaryKeyCols
             ,c2.reloptions as primaryKeyOptions
             ,con.condeferrable as primaryKeyDeferrable
             ,con.condeferred as primaryKeyDeferred
             ,null as partitionedBy
             ,null as partitioningColumns
             ,null as partitionBound
              FROM pg_class c
              INNER JOIN pg_catalog.pg_namespace n ON c.relnamespace = n.oid
              INNER JOIN pg_catalog.pg_roles r on c.relowner = r.oid
              LEFT JOIN pg_catalog.pg_type t ON c.reloftype = t.oid
              LEFT JOIN pg_catalog.pg_tablespace tab ON c.reltablespace = tab.oid
              left join pg_catalog.pg_index i on c.oid = i.indrelid and i.indisclustered = true
              left join pg_catalog.pg_class c1 on i.indexrelid = c1.oid
              LEFT JOIN pg_catalog.pg_constraint con ON con.conrelid = c.oid AND con.contype = 'p'
              LEFT JOIN pg_catalog.pg_class c2 ON c2.oid = con.conindid
              --LEFT JOIN pg_catalog.pg_partitioned_table p ON p.partrelid = c.oid
              WHERE c.relkind in ('r', 'p')
              AND n.nspname NOT IN ('pg_catalog', 'information_schema')
              AND n.nspname NOT LIKE 'pg_%'
              AND c.relname NOT LIKE 'pg_%'
              AND c.oid NOT IN (SELECT objid
                                FROM pg_depend d
                                INNER JOIN pg_extension e
                                ON d.refobjid = e.oid
                                AND e.extname != 'citus' 
                                WHERE deptype = 'e')";

        /// <summary>
        /// Like the pre-9.3 text but reads relispopulated from pg_class.
        /// </summary>
        private const string m_PgClassOrdinaryTablePre94 = @"SELECT
              c.oid
             ,c.relname
             ,n.nspname as relnamespace
             ,t.typname as reloftype
             ,r.rolname as relowner
             ,coalesce(tab.spcname, (SELECT tab1.spcname
                                     FROM pg_catalog.pg_database d
                                     INNER JOIN pg_catalog.pg_tablespace tab1
                                     ON d.dattablespace = tab1.oid
                                     WHERE d.datname = current_database())) as reltablespace
             ,c1.relname as clusteredonindex
             ,c.relpersistence
             ,c.relkind
             ,c.relhasoids
             ,false as relrowsecurity
             ,false as relforcerowsecurity
             ,c.relispopulated
             ,'n' as relreplident
             ,c.relacl::text
             ,c.reloptions
             ,obj_description(c.oid, 'pg_class') as comment
             ,con.conname as primaryKeyName
             ,con.conkey as primaryKeyCols
             ,c2.reloptions as primaryKeyOptions
             ,con.condeferrable as primaryKeyDeferrable
             ,con.condeferred as primaryKeyDeferred
             ,null as partitionedBy
             ,null as partitioningColumns
             ,null as partitionBound
              FROM pg_class c
              INNER JOIN pg_catalog.pg_namespace n ON c.relnamespace = n.oid
              INNER JOIN pg_catalog.pg_roles r on c.relowner = r.oid
              LEFT JOIN pg_catalog.pg_type t ON c.reloftype = t.oid
              LEFT JOIN pg_catalog.pg_tablespace tab ON c.reltablespace = tab.oid
              left join pg_catalog.pg_index i on c.oid = i.indrelid and i.indisclustered = true
              left join pg_catalog.pg_class c1 on i.indexrelid = c1.oid
              LEFT JOIN pg_catalog.pg_constraint con ON con.conrelid = c.oid AND con.contype = 'p'
              LEFT JOIN pg_catalog.pg_class c2 ON c2.oid = con.conindid
              --LEFT JOIN pg_catalog.pg_partitioned_table p ON p.partrelid = c.oid
              WHERE c.relkind in ('r', 'p')
              AND n.nspname NOT IN ('pg_catalog', 'information_schema')
              AND n.nspname NOT LIKE 'pg_%'
              AND c.relname NOT LIKE 'pg_%'
              AND c.oid NOT IN (SELECT objid
                                FROM pg_depend d
                                INNER JOIN pg_extension e
                                ON d.refobjid = e.oid
                                AND e.extname != 'citus' 
                                WHERE deptype = 'e')";

        /// <summary>
        /// Adds the real relreplident to the 9.4 text; row security is still a false constant.
        /// </summary>
        private const string m_PgClassOrdinaryTablePre95 = @"SELECT
              c.oid
             ,c.relname
             ,n.nspname as relnamespace
             ,t.typname as reloftype
             ,r.rolname as relowner
             ,coalesce(tab.spcname, (SELECT tab1.spcname
                                     FROM pg_catalog.pg_database d
                                     INNER JOIN pg_catalog.pg_tablespace tab1
                                     ON d.dattablespace = tab1.oid
                                     WHERE d.datname = current_database())) as reltablespace
             ,c1.relname as clusteredonindex
             ,c.relpersistence
             ,c.relkind
             ,c.relhasoids
             ,false as relrowsecurity
             ,false as relforcerowsecurity
             ,c.relispopulated
             ,c.relreplident
             ,c.relacl::text
             ,c.reloptions
             ,obj_description(c.oid, 'pg_class') as comment
             ,con.conname as primaryKeyName
             ,con.conkey as primaryKeyCols
             ,c2.reloptions as primaryKeyOptions
             ,con.condeferrable as primaryKeyDeferrable
             ,con.condeferred as primaryKeyDeferred
             ,null as partitionedBy
             ,null as partitioningColumns
             ,null as partitionBound
              FROM pg_class c
              INNER JOIN pg_catalog.pg_namespace n ON c.relnamespace = n.oid
              INNER JOIN pg_catalog.pg_roles r on c.relowner = r.oid
              LEFT JOIN pg_catalog.pg_type t ON c.reloftype = t.oid
              LEFT JOIN pg_catalog.pg_tablespace tab ON c.reltablespace = tab.oid
              left join pg_catalog.pg_index i on c.oid = i.indrelid and i.indisclustered = true
              left join pg_catalog.pg_class c1 on i.indexrelid = c1.oid
              LEFT JOIN pg_catalog.pg_constraint con ON con.conrelid = c.oid AND con.contype = 'p'
              LEFT JOIN pg_catalog.pg_class c2 ON c2.oid = con.conindid
              --LEFT JOIN pg_catalog.pg_partitioned_table p ON p.partrelid = c.oid
              WHERE c.relkind in ('r', 'p')
              AND n.nspname NOT IN ('pg_catalog', 'information_schema')
              AND n.nspname NOT LIKE 'pg_%'
              AND c.relname NOT LIKE 'pg_%'
              AND c.oid NOT IN (SELECT objid
                                FROM pg_depend d
                                INNER JOIN pg_extension e
                                ON d.refobjid = e.oid
                                AND e.extname != 'citus' 
                                WHERE deptype = 'e')";

        /// <summary>
        /// Reads relrowsecurity and relforcerowsecurity; the partition columns remain null
        /// constants.
        /// </summary>
        private const string m_PgClassOrdinaryTablePre10 = @"SELECT
              c.oid
             ,c.relname
             ,n.nspname as relnamespace
             ,t.typname as reloftype
             ,r.rolname as relowner
             ,coalesce(tab.spcname, (SELECT tab1.spcname
                                     FROM pg_catalog.pg_database d
                                     INNER JOIN pg_catalog.pg_tablespace tab1
                                     ON d.dattablespace = tab1.oid
                                     WHERE d.datname = current_database())) as reltablespace
             ,c1.relname as clusteredonindex
             ,c.relpersistence
             ,c.relkind
             ,c.relhasoids
             ,c.relrowsecurity
             ,c.relforcerowsecurity
             ,c.relispopulated
             ,c.relreplident
             ,c.relacl::text
             ,c.reloptions
             ,obj_description(c.oid, 'pg_class') as comment
             ,con.conname as primaryKeyName
             ,con.conkey as primaryKeyCols
             ,c2.reloptions as primaryKeyOptions
             ,con.condeferrable as primaryKeyDeferrable
             ,con.condeferred as primaryKeyDeferred
             ,null as partitionedBy
             ,null as partitioningColumns
             ,null as partitionBound
              FROM pg_class c
              INNER JOIN pg_catalog.pg_namespace n ON c.relnamespace = n.oid
              INNER JOIN pg_catalog.pg_roles r on c.relowner = r.oid
              LEFT JOIN pg_catalog.pg_type t ON c.reloftype = t.oid
              LEFT JOIN pg_catalog.pg_tablespace tab ON c.reltablespace = tab.oid
              left join pg_catalog.pg_index i on c.oid = i.indrelid and i.indisclustered = true
              left join pg_catalog.pg_class c1 on i.indexrelid = c1.oid
              LEFT JOIN pg_catalog.pg_constraint con ON con.conrelid = c.oid AND con.contype = 'p'
              LEFT JOIN pg_catalog.pg_class c2 ON c2.oid = con.conindid
              --LEFT JOIN pg_catalog.pg_partitioned_table p ON p.partrelid = c.oid
              WHERE c.relkind in ('r', 'p')
              AND n.nspname NOT IN ('pg_catalog', 'information_schema')
              AND n.nspname NOT LIKE 'pg_%'
              AND c.relname NOT LIKE 'pg_%'
              AND c.oid NOT IN (SELECT objid
                                FROM pg_depend d
                                INNER JOIN pg_extension e
                                ON d.refobjid = e.oid
                                AND e.extname != 'citus' 
                                WHERE deptype = 'e')";

        /// <summary>
        /// 12+ tables: relhasoids is a constant false. Partition strategy and key columns come from
        /// a left join on pg_partitioned_table, and the partition bound text from pg_get_expr.
        /// </summary>
        private const string m_PgClassOrdinaryTable = @"SELECT
              c.oid
             ,c.relname
             ,n.nspname as relnamespace
             ,t.typname as reloftype
             ,r.rolname as relowner
             ,coalesce(tab.spcname, (SELECT tab1.spcname 
                                     FROM pg_catalog.pg_database d 
                                     INNER JOIN pg_catalog.pg_tablespace tab1 
                                     ON d.dattablespace = tab1.oid
                                     WHERE d.datname = current_database())) as reltablespace
             ,c1.relname as clusteredonindex
             ,c.relpersistence
             ,c.relkind
             ,false as relhasoids
             ,c.relrowsecurity
             ,c.relforcerowsecurity
             ,c.relispopulated
             ,c.relreplident
             ,c.relacl::text
             ,c.reloptions
             ,obj_description(c.oid, 'pg_class') as comment
             ,con.conname as primaryKeyName
             ,con.conkey as primaryKeyCols
             ,c2.reloptions as primaryKeyOptions
             ,con.condeferrable as primaryKeyDeferrable
             ,con.condeferred as primaryKeyDeferred
             ,p.partstrat as partitionedBy
             ,p.partattrs as partitioningColumns
             ,pg_get_expr(c.relpartbound, c.oid) as partitionBound
              FROM pg_class c
              INNER JOIN pg_catalog.pg_namespace n ON c.relnamespace = n.oid
              INNER JOIN pg_catalog.pg_roles r on c.relowner = r.oid
              LEFT JOIN pg_catalog.pg_type t ON c.reloftype = t.oid
              LEFT JOIN pg_catalog.pg_tablespace tab ON c.reltablespace = tab.oid
              left join pg_catalog.pg_index i on c.oid = i.indrelid and i.indisclustered = true
              left join pg_catalog.pg_class c1 on i.indexrelid = c1.oid
              LEFT JOIN pg_catalog.pg_constraint con ON  con.conrelid = c.oid AND con.contype = 'p'
              LEFT JOIN pg_catalog.pg_class c2 ON c2.oid = con.conindid
              LEFT JOIN pg_catalog.pg_partitioned_table p ON p.partrelid = c.oid
              WHERE c.relkind in ('r', 'p')
              AND n.nspname NOT IN ('pg_catalog', 'information_schema')
              AND n.nspname NOT LIKE 'pg_%'
              AND c.relname NOT LIKE 'pg_%'
              AND c.oid NOT IN (SELECT objid 
                                FROM pg_depend d 
                                INNER JOIN pg_extension e 
                                ON d.refobjid = e.oid 
                                AND e.extname != 'citus' 
                                WHERE deptype = 'e')
";

        /// <summary>
        /// 10–11 tables: same as the 12+ text but reads relhasoids from pg_class.
        /// </summary>
        private const string m_PgClassOrdinaryTablePre12 = @"SELECT
              c.oid
             ,c.relname
             ,n.nspname as relnamespace
             ,t.typname as reloftype
             ,r.rolname as relowner
             ,coalesce(tab.spcname, (SELECT tab1.spcname 
                                     FROM pg_catalog.pg_database d 
                                     INNER JOIN pg_catalog.pg_tablespace tab1 
                                     ON d.dattablespace = tab1.oid
                                     WHERE d.datname = current_database())) as reltablespace
             ,c1.relname as clusteredonindex
             ,c.relpersistence
             ,c.relkind
             ,c.relhasoids
             ,c.relrowsecurity
             ,c.relforcerowsecurity
             ,c.relispopulated
             ,c.relreplident
             ,c.relacl::text
             ,c.reloptions
             ,obj_description(c.oid, 'pg_class') as comment
             ,con.conname as primaryKeyName
             ,con.conkey as primaryKeyCols
             ,c2.reloptions as primaryKeyOptions
             ,con.condeferrable as primaryKeyDeferrable
             ,con.condeferred as primaryKeyDeferred
             ,p.partstrat as partitionedBy
             ,p.partattrs as partitioningColumns
             ,pg_get_expr(c.relpartbound, c.oid) as partitionBound
              FROM pg_class c
              INNER JOIN pg_catalog.pg_namespace n ON c.relnamespace = n.oid
              INNER JOIN pg_catalog.pg_roles r on c.relowner = r.oid
              LEFT JOIN pg_catalog.pg_type t ON c.reloftype = t.oid
              LEFT JOIN pg_catalog.pg_tablespace tab ON c.reltablespace = tab.oid
              left join pg_catalog.pg_index i on c.oid = i.indrelid and i.indisclustered = true
              left join pg_catalog.pg_class c1 on i.indexrelid = c1.oid
              LEFT JOIN pg_catalog.pg_constraint con ON  con.conrelid = c.oid AND con.contype = 'p'
              LEFT JOIN pg_catalog.pg_class c2 ON c2.oid = con.conindid
              LEFT JOIN pg_catalog.pg_partitioned_table p ON p.partrelid = c.oid
              WHERE c.relkind in ('r', 'p')
              AND n.nspname NOT IN ('pg_catalog', 'information_schema')
              AND n.nspname NOT LIKE 'pg_%'
              AND c.relname NOT LIKE 'pg_%'
              AND c.oid NOT IN (SELECT objid 
                                FROM pg_depend d 
                                INNER JOIN pg_extension e 
                                ON d.refobjid = e.oid 
                                AND e.extname != 'citus' 
                                WHERE deptype = 'e')
";

        /// <summary>
        /// Plain views (relkind v) with the view body from pg_get_viewdef, excluding extension
        /// members as the table texts do.
        /// </summary>
        private const string m_PgClassView = @"SELECT
              c.oid
             ,c.relname
             ,n.nspname as relnamespace
             ,r.rolname as relowner
             ,c.relacl::text
             ,c.reloptions
             ,obj_description(c.oid, 'pg_class') as comment
             ,pg_get_viewdef(c.oid) as viewdefinition
              FROM pg_class c
              INNER JOIN pg_catalog.pg_namespace n ON c.relnamespace = n.oid
              INNER JOIN pg_catalog.pg_roles r on c.relowner = r.oid
              WHERE c.relkind in ('v')
              AND n.nspname NOT IN ('pg_catalog', 'information_schema')
              AND n.nspname NOT LIKE 'pg_%'
              AND c.relname NOT LIKE 'pg_%'
              AND c.oid NOT IN (SELECT objid
                                 FROM pg_depend d
                                 INNER JOIN pg_extension e
                                 ON d.refobjid = e.oid
                                 AND e.extname != 'citus' 
                                 WHERE deptype = 'e')";

        /// <summary>
        /// Materialized views (relkind m) with tablespace fallback, population flag and definition
        /// text.
        /// </summary>
        private const string m_PgClassMaterializedView = @"SELECT
              c.oid
             ,c.relname
             ,n.nspname as relnamespace
             ,r.rolname as relowner
             ,coalesce(tab.spcname, (SELECT tab1.spcname
                                      FROM pg_catalog.pg_database d

                                       INNER JOIN pg_catalog.pg_tablespace tab1

                                       ON d.dattablespace = tab1.oid

                                       WHERE d.datname = current_database())) as reltablespace
             ,c.relispopulated
             ,obj_description(c.oid, 'pg_class') as comment
             ,pg_get_viewdef(c.oid) as viewdefinition
              FROM pg_class c
              INNER JOIN pg_catalog.pg_namespace n ON c.relnamespace = n.oid
              INNER JOIN pg_catalog.pg_roles r on c.relowner = r.oid
              LEFT JOIN pg_catalog.pg_tablespace tab ON c.reltablespace = tab.oid
              WHERE c.relkind in ('m')
              AND n.nspname NOT IN ('pg_catalog', 'information_schema')
              AND n.nspname NOT LIKE 'pg_%'
              AND c.relname NOT LIKE 'pg_%'
              AND c.oid NOT IN (SELECT objid
                                 FROM pg_depend d
                                 INNER JOIN pg_extension e
                                 ON d.refobjid = e.oid
                                 AND e.extname != 'citus' 
                                 WHERE deptype = 'e')";

        /// <summary>
        /// Starts with a newline and references alias c, so it is only appended to templates where
        /// c is the relation being listed.
        /// </summary>
        private const string m_ExcludePartitionsFilter = @"
            AND c.relispartition = FALSE";

        /// <summary>
        /// Pre-10 table columns: the default comes from adsrc, and identity and generated markers
        /// are single spaces. attnum &gt; 0 and attisdropped = false skip system and dropped
        /// columns, and rows are ordered by table, then column position.
        /// </summary>
        private const string m_PgOrdinaryTableAttributePre10 = @"SELECT
              attrelid
             ,attname
             ,atttypid
             ,t.typname as datatypename
             ,n1.nspname as datatypeschema
             ,t.typstorage as typstorage
             ,attstattarget
             ,attlen
             ,attnum
             ,attndims
             ,attcacheoff
             ,atttypmod
             ,attbyval
             ,attstorage
             ,attalign
             ,attnotnull
             ,atthasdef
             ,ad.adsrc as columnDefault
             ,attisdropped
             ,' ' as attidentity
             ,' ' as attgenerated
             ,attislocal
             ,attinhcount
             ,attcollation
             ,col.collname as collationName
             ,n2.nspname as collationSchema
             ,attacl::text
             ,attoptions
             ,attfdwoptions
             ,col_description(attrelid, attnum) as comment
             ,c.contype
             FROM pg_attribute a
             INNER JOIN pg_class c1 ON c1.oid = attrelid
             INNER JOIN pg_namespace n ON c1.relnamespace = n.oid
             INNER JOIN pg_type t on t.oid = a.atttypid
             INNER JOIN pg_namespace n1 ON t.typnamespace = n1.oid
             LEFT JOIN pg_constraint c 
                ON a.attrelid = c.conrelid 
                AND a.attnum = ANY (c.conkey)
                AND c.contype = 'p'
             LEFT JOIN pg_catalog.pg_attrdef ad
                ON a.attrelid = ad.adrelid
                AND a.attnum = ad.adnum
             LEFT JOIN pg_catalog.pg_collation col
                ON a.attcollation = col.oid
             LEFT JOIN pg_catalog.pg_namespace n2 
                ON n2.oid = col.collnamespace
             WHERE attnum > 0
             AND n.nspname NOT IN ('pg_catalog', 'information_schema')
             AND n.nspname NOT LIKE 'pg_%'
             AND c1.relkind in ('r', 'p')
             AND attisdropped = false
             {0}
             ORDER BY attrelid, attnum;";

        /// <summary>
        /// 10–11 table columns: the default comes from pg_get_expr and attidentity is read, while
        /// attgenerated is still a single space.
        /// </summary>
        private const string m_PgOrdinaryTableAttributePre12 = @"SELECT
              attrelid
             ,attname
             ,atttypid
             ,t.typname as datatypename
             ,n1.nspname as datatypeschema
             ,t.typstorage as typstorage
             ,attstattarget
             ,attlen
             ,attnum
             ,attndims
             ,attcacheoff
             ,atttypmod
             ,attbyval
             ,attstorage
             ,attalign
             ,attnotnull
             ,atthasdef
             ,pg_get_expr(adbin, adrelid) as columnDefault
             ,attisdropped
             ,attidentity
             ,' ' as attgenerated
             ,attislocal
             ,attinhcount
             ,attcollation
             ,col.collname as collationName
             ,n2.nspname as collationSchema
             ,attacl::text
             ,attoptions
             ,attfdwoptions
             ,col_description(attrelid, attnum) as comment
             ,c.contype
             FROM pg_attribute a
             INNER JOIN pg_class c1 ON c1.oid = attrelid
             INNER JOIN pg_namespace n ON c1.relnamespace = n.oid
             INNER JOIN pg_type t on t.oid = a.atttypid
             INNER JOIN pg_namespace n1 ON t.typnamespace = n1.oid
             LEFT JOIN pg_constraint c 
                ON a.attrelid = c.conrelid 
                AND a.attnum = ANY (c.conkey)
                AND c.contype = 'p'
             LEFT JOIN pg_catalog.pg_attrdef ad
                ON a.attrelid = ad.adrelid
                AND a.attnum = ad.adnum
             LEFT JOIN pg_catalog.pg_collation col
                ON a.attcollation = col.oid
             LEFT JOIN pg_catalog.pg_namespace n2 
                ON n2.oid = col.collnamespace
             WHERE attnum > 0
             AND n.nspname NOT IN ('pg_catalog', 'information_schema')
             AND n.nspname NOT LIKE 'pg_%'
             AND c1.relkind in ('r', 'p')
             AND attisdropped = false
             {0}
             ORDER BY attrelid, attnum;";

        /// <summary>
        /// 12+ table columns with attidentity and attgenerated both read from pg_attribute.
        /// </summary>
        private const string m_PgOrdinaryTableAttribute = @"SELECT
              attrelid
             ,attname
             ,atttypid
             ,t.typname as datatypename
             ,n1.nspname as datatypeschema
             ,t.typstorage as typstorage
             ,attstattarget
             ,attlen
             ,attnum
             ,attndims
             ,attcacheoff
             ,atttypmod
             ,attbyval
             ,attstorage
             ,attalign
             ,attnotnull
             ,atthasdef
             ,pg_get_expr(adbin, adrelid) as columnDefault
             ,attisdropped
             ,attidentity
             ,attgenerated
             ,attislocal
             ,attinhcount
             ,attcollation
             ,col.collname as collationName
             ,n2.nspname as collationSchema
             ,attacl::text
             ,attoptions
             ,attfdwoptions
             ,col_description(attrelid, attnum) as comment
             ,c.contype
             FROM pg_attribute a
             INNER JOIN pg_class c1 ON c1.oid = attrelid
             INNER JOIN pg_namespace n ON c1.relnamespace = n.oid
             INNER JOIN pg_type t on t.oid = a.atttypid
             INNER JOIN pg_namespace n1 ON t.typnamespace = n1.oid
             LEFT JOIN pg_constraint c 
                ON a.attrelid = c.conrelid 
                AND a.attnum = ANY (c.conkey)
                AND c.contype = 'p'
             LEFT JOIN pg_catalog.pg_attrdef ad
                ON a.attrelid = ad.adrelid
                AND a.attnum = ad.adnum
             LEFT JOIN pg_catalog.pg_collation col
                ON a.attcollation = col.oid
             LEFT JOIN pg_catalog.pg_namespace n2 
                ON n2.oid = col.collnamespace
             WHERE attnum > 0
             AND n.nspname NOT IN ('pg_catalog', 'information_schema')
             AND n.nspname NOT LIKE 'pg_%'
             AND c1.relkind in ('r', 'p')
             AND attisdropped = false
             {0}
             ORDER BY attrelid, attnum;";

        /// <summary>
        /// Pre-10 composite-type columns (relkind c) with an adsrc default and a blank identity
        /// marker; there is no attgenerated column in either composite variant.
        /// </summary>
        private const string m_PgCompositeTypeAttributesPre10 = @"SELECT
              attrelid
             ,attname
             ,atttypid
             ,t.typname as datatypename
             ,n1.nspname as datatypeschema
             ,t.typstorage as typstorage
             ,attstattarget
             ,attlen
             ,attnum
             ,attndims
             ,attcacheoff
             ,atttypmod
             ,attbyval
             ,attstorage
             ,attalign
             ,attnotnull
             ,atthasdef
             ,ad.adsrc as columnDefault
             ,attisdropped
             ,' ' as attidentity
             ,attislocal
             ,attinhcount
             ,attcollation
             ,col.collname as collationName
             ,n2.nspname as collationSchema
             ,attacl::text
             ,attoptions
             ,attfdwoptions
             ,col_description(attrelid, attnum) as comment
             ,c.contype
             FROM pg_attribute a
             INNER JOIN pg_class c1 ON c1.oid = attrelid
             INNER JOIN pg_namespace n ON c1.relnamespace = n.oid
             INNER JOIN pg_type t on t.oid = a.atttypid
             INNER JOIN pg_namespace n1 ON t.typnamespace = n1.oid
             LEFT JOIN pg_constraint c 
                ON a.attrelid = c.conrelid 
                AND a.attnum = ANY (c.conkey)
                AND c.contype = 'p'
             LEFT JOIN pg_catalog.pg_attrdef ad
                ON a.attrelid = ad.adrelid
                AND a.attnum = ad.adnum
             LEFT JOIN pg_catalog.pg_collation col
                ON a.attcollation = col.oid
             LEFT JOIN pg_catalog.pg_namespace n2 
                ON n2.oid = col.collnamespace
             WHERE attnum > 0
             AND n.nspname NOT IN ('pg_catalog', 'information_schema')
             AND n.nspname NOT LIKE 'pg_%'
             AND c1.relkind in ('c')
             AND attisdropped = false
             {0}
             ORDER BY attrelid, attnum;";

        /// <summary>
        /// Composite-type columns on 10 and later, with the default from pg_get_expr and
        /// attidentity read.
        /// </summary>
        private const string m_PgCompositeTypeAttributes = @"SELECT
              attrelid
             ,attname
             ,atttypid
             ,t.typname as datatypename
             ,n1.nspname as datatypeschema
             ,t.typstorage as typstorage
             ,attstattarget
             ,attlen
             ,attnum
             ,attndims
             ,attcacheoff
             ,atttypmod
             ,attbyval
             ,attstorage
             ,attalign
             ,attnotnull
             ,atthasdef
             ,pg_get_expr(adbin, adrelid) as columnDefault
             ,attisdropped
             ,attidentity
             ,attislocal
             ,attinhcount
             ,attcollation
             ,col.collname as collationName
             ,n2.nspname as collationSchema
             ,attacl::text
             ,attoptions
             ,attfdwoptions
             ,col_description(attrelid, attnum) as comment
             ,c.contype
             FROM pg_attribute a
             INNER JOIN pg_class c1 ON c1.oid = attrelid
             INNER JOIN pg_namespace n ON c1.relnamespace = n.oid
             INNER JOIN pg_type t on t.oid = a.atttypid
             INNER JOIN pg_namespace n1 ON t.typnamespace = n1.oid
             LEFT JOIN pg_constraint c 
                ON a.attrelid = c.conrelid 
                AND a.attnum = ANY (c.conkey)
                AND c.contype = 'p'
             LEFT JOIN pg_catalog.pg_attrdef ad
                ON a.attrelid = ad.adrelid
                AND a.attnum = ad.adnum
             LEFT JOIN pg_catalog.pg_collation col
                ON a.attcollation = col.oid
             LEFT JOIN pg_catalog.pg_namespace n2 
                ON n2.oid = col.collnamespace
             WHERE attnum > 0
             AND n.nspname NOT IN ('pg_catalog', 'information_schema')
             AND n.nspname NOT LIKE 'pg_%'
             AND c1.relkind in ('c')
             AND attisdropped = false
             {0}
             ORDER BY attrelid, attnum;";

        /// <summary>
        /// Enum types (typtype e) with schema, owner and comment; the labels come from the separate
        /// label query.
        /// </summary>
        private const string m_PgEnumType = @"SELECT 
t.oid, 
typname, 
n.nspname as typnamespace,
r.rolname as typowner,
obj_description(t.oid, 'pg_type') as comment
FROM pg_type t
INNER JOIN pg_catalog.pg_namespace n ON t.typnamespace = n.oid  
INNER JOIN pg_roles r ON t.typowner = r.oid
WHERE typtype='e'
AND n.nspname not in ('information_schema')
AND n.nspname not like 'pg_%'";

        /// <summary>
        /// Domains (typtype d) with base type and schema from an inner join, and collation from a
        /// left join that gives nulls when none is set.
        /// </summary>
        private const string m_PgDomainType = @"SELECT 
    t.oid, 
    t.typname, 
    n.nspname as typnamespace,
    r.rolname as typowner,
    t.typacl::text,
    t.typnotnull,
    t.typndims,
    t.typtypmod,
    t.typdefault,
    col.collname as typcollation,
    n1.nspname as typcollationnamespace,
    t1.typname as typbasetype,
    n2.nspname as typbasetypenamespace,
    obj_description(t.oid, 'pg_type') as comment
FROM pg_type t
INNER JOIN pg_catalog.pg_namespace n ON t.typnamespace = n.oid  
INNER JOIN pg_roles r ON t.typowner = r.oid
LEFT JOIN pg_catalog.pg_collation col ON t.typcollation = col.oid
LEFT JOIN pg_catalog.pg_namespace n1 on col.collnamespace = n1.oid
INNER JOIN pg_catalog.pg_type t1 ON t.typbasetype = t1.oid
INNER JOIN pg_catalog.pg_namespace n2 ON n2.oid = t1.typnamespace
WHERE t.typtype='d'
AND n.nspname not in ('information_schema')
AND n.nspname not like 'pg_%'";

        /// <summary>
        /// Constraints whose contypid matches a pg_type row, which keeps domain constraints and
        /// drops table constraints. Rows carry contypid for matching to the domain row, and the
        /// definition text comes from pg_get_constraintdef.
        /// </summary>
        private const string m_PgDomainCheckConstraint = @"SELECT
                  conname
                , condeferrable
                , condeferred
                , convalidated
                , contypid
                , connoinherit
                , pg_get_constraintdef(con.oid, true) as consrc
            FROM pg_constraint con
            INNER JOIN pg_catalog.pg_namespace n ON n.oid = con.connamespace
            INNER JOIN pg_catalog.pg_type t ON t.oid=con.contypid
            WHERE n.nspname NOT IN ('pg_catalog', 'information_schema')
            AND n.nspname not like 'pg_%'";

        /// <summary>
        /// View columns reduced to name, default expression and comment. The schema filter goes in
        /// through {0} before ORDER BY.
        /// </summary>
        private const string m_PgClassViewAttribute = @"SELECT
              attrelid
             ,attname
             ,pg_get_expr(adbin, adrelid) as columnDefault
             ,col_description(attrelid, attnum) as comment
             FROM pg_attribute a
             INNER JOIN pg_class c1 ON c1.oid = attrelid
             INNER JOIN pg_namespace n ON c1.relnamespace = n.oid
             LEFT JOIN pg_catalog.pg_attrdef ad
                ON a.attrelid = ad.adrelid
                AND a.attnum = ad.adnum
             WHERE attnum > 0
             AND n.nspname NOT IN ('pg_catalog', 'information_schema')
             AND n.nspname NOT LIKE 'pg_%'
             AND c1.relkind in ('v')
             AND attisdropped = false
             {0}
             ORDER BY attrelid, attnum";

        /// <summary>
        /// 11+ publications with owner name and the four action flags including pubtruncate.
        /// </summary>
        private const string m_PgPublication = @"SELECT
              p.oid
             ,pubname
             ,r.rolname as pubowner
             ,puballtables
             ,pubinsert
             ,pubupdate
             ,pubdelete
             ,pubtruncate
             FROM pg_publication p INNER JOIN pg_roles r ON p.pubowner = r.oid";

        /// <summary>
        /// Subscriptions with database and owner names; subconninfo and subpublications are
        /// returned as stored.
        /// </summary>
        private const string m_PgSubscription = @"SELECT
              s.oid
             ,d.datname as subdb
             ,subname
             ,r.rolname as subowner
             ,subenabled
             ,subsynccommit
             ,subconninfo
             ,subslotname
             ,subpublications
             FROM pg_subscription s 
             INNER JOIN pg_catalog.pg_roles r ON s.subowner = r.oid
             INNER JOIN pg_catalog.pg_database d ON s.subdbid = d.oid";

        /// <summary>
        /// Tables in each publication with name and schema. There is no WHERE clause and no schema
        /// filter.
        /// </summary>
        private const string m_PgPublicationRel = @"SELECT
              prpubid
             ,prrelid
             ,c.relname
             ,n.nspname as relnamespace
             FROM pg_publication_rel pr 
             INNER JOIN pg_class c ON pr.prrelid = c.oid
             INNER JOIN pg_catalog.pg_namespace n ON n.oid = c.relnamespace";

        /// <summary>
        /// Pre-11 publications with pubtruncate fixed to false so the columns match
        /// m_PgPublication.
        /// </summary>
        private const string m_PgPublicationPre11 = @"SELECT
              p.oid
             ,pubname
             ,r.rolname as pubowner
             ,puballtables
             ,pubinsert
             ,pubupdate
             ,pubdelete
             ,false pubtruncate
             FROM pg_publication p INNER JOIN pg_roles r ON p.pubowner = r.oid";

        /// <summary>
        /// Extended statistics objects with their own schema and owner plus the covered table's
        /// name and schema; stxkeys and stxkind are returned raw.
        /// </summary>
        private const string m_PgStatisticExt = @"SELECT
              c.relname
             ,n1.nspname as relnamespace
             ,stxname
             ,stxrelid
             ,n.nspname as stxnamespace
             ,r.rolname as stxowner
             ,stxkeys
             ,stxkind
             FROM pg_statistic_ext s 
             INNER JOIN pg_catalog.pg_namespace n ON s.stxnamespace = n.oid
             INNER JOIN pg_catalog.pg_roles r ON r.oid=s.stxowner
             INNER JOIN pg_catalog.pg_class c ON c.oid=s.stxrelid
             INNER JOIN pg_catalog.pg_namespace n1 ON c.relnamespace = n1.oid";

        /// <summary>
        /// 10+ row-level policies with table and schema names, polpermissive read, and USING and
        /// WITH CHECK expressions rebuilt with pg_get_expr against the policy's table.
        /// </summary>
        private const string m_PgPolicy = @"SELECT        
              p.oid
             ,polname
             ,c.relname as policyTable
             ,n.nspname as policyNamespace
             ,polcmd
             ,polpermissive
             ,pg_get_expr(polqual, polrelid) as polqual
             ,pg_get_expr(polwithcheck, polrelid) as polwithcheck
             FROM pg_policy p
             INNER JOIN pg_class c ON p.polrelid = c.oid
             INNER JOIN pg_catalog.pg_namespace n ON n.oid = c.relnamespace
             WHERE n.nspname not in ('information_schema')
             AND n.nspname not like 'pg_%'";

        /// <summary>
        /// One row per role listed in each policy's polroles array. An entry matching no pg_roles
        /// row gives a null name that coalesce turns into PUBLIC.
        /// </summary>
        private const string m_PgPolicyRoles = @"SELECT p.oid, coalesce(r.rolname, 'PUBLIC') as rolename FROM pg_catalog.pg_policy p  
          LEFT JOIN pg_roles r ON r.oid = ANY (p.polroles)";

        /// <summary>
        /// Pre-10 policies report polpermissive as true for every row; otherwise the text matches
        /// m_PgPolicy.
        /// </summary>
        private const string m_PgPolicyPre10 = @"SELECT        
              p.oid
             ,polname
             ,c.relname as policyTable
             ,n.nspname as policyNamespace
             ,polcmd
             ,true as polpermissive
             ,pg_get_expr(polqual, polrelid) as polqual
             ,pg_get_expr(polwithcheck, polrelid) as polwithcheck
             FROM pg_policy p
             INNER JOIN pg_class c ON p.polrelid = c.oid
             INNER JOIN pg_catalog.pg_namespace n ON n.oid = c.relnamespace
             WHERE n.nspname not in ('information_schema')
             AND n.nspname not like 'pg_%'";

        /// <summary>
        /// Pre-10 sequences read through the lateral pg_sequence_parameters call. Cache is fixed at
        /// 1, and type and last value are null. The !~ test drops names ending in _seq plus
        /// optional digits, so orders_id_seq and orders_id_seq1 are skipped while invoice_numbers
        /// stays.
        /// </summary>
        private const string m_PgSequencePre10 = @"SELECT
            c.oid as seqrelid,
            c.relname,
            c.relacl::text,
            r.rolname as relowner,
            n.nspname as relnamespace,
            null as seqtypid,
            null as seqtype,
            start_value as seqstart,
            increment as seqincrement,
            maximum_value as seqmax,
            minimum_value as seqmin,
            1 as seqcache,
            cycle_option as seqcycle,
            null as seqlastvalue
            FROM pg_catalog.pg_class c
            INNER JOIN pg_catalog.pg_roles r ON c.relowner = r.oid
            INNER JOIN pg_catalog.pg_namespace n ON c.relnamespace = n.oid,
            lateral pg_sequence_parameters(c.oid) s
            WHERE relkind = 'S'
             AND n.nspname not in ('information_schema')
             AND n.nspname not like 'pg_%'
             AND c.relname !~ '_seq\d*$'";

        /// <summary>
        /// 10+ sequences from pg_sequence, with type name from a left join and last value from
        /// pg_sequence_last_value. The same _seq name exclusion applies as in the pre-10 text.
        /// </summary>
        private const string m_PgSequence = @"SELECT
              seqrelid
             ,c.relname
             ,c.relacl::text
             ,r.rolname as relowner
             ,n.nspname as relnamespace
             ,t.typname as seqtype
             ,seqtypid
             ,seqstart
             ,seqincrement
             ,seqmax
             ,seqmin
             ,seqcache
             ,seqcycle
             ,pg_sequence_last_value(seqrelid) as seqlastvalue
             FROM pg_sequence s 
             INNER JOIN pg_class c ON s.seqrelid = c.oid
             INNER JOIN pg_catalog.pg_roles r ON c.relowner = r.oid
             INNER JOIN pg_catalog.pg_namespace n ON c.relnamespace = n.oid
             LEFT JOIN pg_catalog.pg_type t ON s.seqtypid = t.oid
             WHERE n.nspname not in ('information_schema')
             AND n.nspname not like 'pg_%'
             AND c.relname !~ '_seq\d*$'";

        #endregion
    }
}
