/*
 * Gathers the row sets read from one database into public, replaceable collections, each created
 * empty so a kind with no rows reads as an empty collection, not null. Most kinds are dictionaries
 * keyed by Oid, which compares by its numeric Value: single-row maps keep at most one row per oid,
 * while list-valued maps hold several rows under one oid, such as columns or constraints. A few
 * kinds are plain lists and must be scanned. Dictionary Add throws on a repeated oid while the
 * indexer overwrites, and reading a missing oid through the indexer throws, so readers that may
 * miss should use TryGetValue.
 */
using System.Collections.Generic;

namespace Catalogs
{
    /// <summary>The catalog rows of one database, as CatalogBuilder reads them.</summary>
    public class PgCatalog
    {
        /// <summary>
        /// The one scalar here; unlike the collections it starts as null.
        /// </summary>
        public string CurrentDatabaseName { get; set; }

        /// <summary>
        /// Single-row map: one table row per oid, where a repeated oid is rejected by Add or
        /// replaced by the indexer.
        /// </summary>
        public Dictionary<Oid, V2.PgClassOrdinaryTable> PgClassOrdinaryTables { get; set; } = new Dictionary<Oid, V2.PgClassOrdinaryTable>();
        /// <summary>
        /// Several column rows share one oid key, and an oid with no column rows may have no entry
        /// at all, so a lookup should allow a missing key.
        /// </summary>
        public Dictionary<Oid, List<V2.PgOrdinaryTableAttribute>> PgOrdinaryTableAttributes { get; set; } = new Dictionary<Oid, List<V2.PgOrdinaryTableAttribute>>();
        public Dictionary<Oid, List<PgInheritance>> PgInheritances { get; set; } = new Dictionary<Oid, List<PgInheritance>>();
        /// <summary>
        /// Check, unique and foreign-key rows share the PgConstraint type; the map holding a row
        /// separates the kinds, while each row still carries its ConType code.
        /// </summary>
        public Dictionary<Oid, List<PgConstraint>> PgCheckConstraints { get; set; } = new Dictionary<Oid, List<PgConstraint>>();
        public Dictionary<Oid, List<PgConstraint>> PgUniqueConstraints { get; set; } = new Dictionary<Oid, List<PgConstraint>>();
        public Dictionary<Oid, List<PgConstraint>> PgFkConstraints { get; set; } = new Dictionary<Oid, List<PgConstraint>>();
        /// <summary>
        /// Referenced-column rows for foreign keys, grouped as a list under each oid key.
        /// </summary>
        public Dictionary<Oid, List<PgFkReferencedColumn>> PgFkReferencedColumns { get; set; } = new Dictionary<Oid, List<PgFkReferencedColumn>>();

        public Dictionary<Oid, V2.PgClassView> PgClassViews { get; set; } = new Dictionary<Oid, V2.PgClassView>();
        public Dictionary<Oid, List<ViewDependency>> ViewDependencies { get; set; } = new Dictionary<Oid, List<ViewDependency>>();
        public Dictionary<Oid, List<V2.PgViewAttribute>> PgViewAttributes { get; set; } = new Dictionary<Oid, List<V2.PgViewAttribute>>();
        public Dictionary<Oid, V2.PgClassMaterializedView> PgClassMaterializedViews { get; set; } = new Dictionary<Oid, V2.PgClassMaterializedView>();
        public Dictionary<Oid, V2.PgTrigger> PgTriggers { get; set; } = new Dictionary<Oid, V2.PgTrigger>();

        public Dictionary<Oid, PgFunctionArgumentType> PgFunctionArgumentTypes { get; set; } = new Dictionary<Oid, PgFunctionArgumentType>();
        /// <summary>
        /// Functions and procedures share V2.PgProc and differ only by which of these two maps
        /// holds them.
        /// </summary>
        public Dictionary<Oid, V2.PgProc> PgFunctions { get; set; } = new Dictionary<Oid, V2.PgProc>();
        public Dictionary<Oid, V2.PgProc> PgProcedures { get; set; } = new Dictionary<Oid, V2.PgProc>();

        public Dictionary<Oid, V2.PgClassIndex> PgClassIndexes { get; set; } = new Dictionary<Oid, V2.PgClassIndex>();
        public Dictionary<Oid, List<V2.PgClassIndexAttribute>> PgClassIndexAttributes { get; set; } = new Dictionary<Oid, List<V2.PgClassIndexAttribute>>();
        public Dictionary<Oid, PgOpClass> PgOpClasses { get; set; } = new Dictionary<Oid, PgOpClass>();

        public Dictionary<Oid, V2.PgClassCompositeType> PgClassCompositeTypes { get; set; } = new Dictionary<Oid, V2.PgClassCompositeType>();
        public Dictionary<Oid, List<V2.PgClassCompositeTypeAttribute>> PgCompositeTypeAttributes { get; set; } = new Dictionary<Oid, List<V2.PgClassCompositeTypeAttribute>>();
        public Dictionary<Oid, V2.PgEnumType> PgEnumTypes { get; set; } = new Dictionary<Oid, V2.PgEnumType>();
        public Dictionary<Oid, List<PgEnumLabel>> PgEnumLabels { get; set; } = new Dictionary<Oid, List<PgEnumLabel>>();
        public Dictionary<Oid, V2.PgDomainType> PgDomains { get; set; } = new Dictionary<Oid, V2.PgDomainType>();
        public Dictionary<Oid, List<V2.PgDomainCheckConstraint>> PgDomainCheckConstraints { get; set; } = new Dictionary<Oid, List<V2.PgDomainCheckConstraint>>();
        /// <summary>
        /// A list, not a map: nothing stops two rows with the same RngTypid, and finding one means
        /// a scan.
        /// </summary>
        public List<PgRange> PgRanges { get; set; } = new List<PgRange>();

        public Dictionary<Oid, PgConversion> PgConversions { get; set; } = new Dictionary<Oid, PgConversion>();
        public Dictionary<Oid, PgOpFamily> PgOpFamilies { get; set; } = new Dictionary<Oid, PgOpFamily>();
        public Dictionary<Oid, PgOperator> PgOperators { get; set; } = new Dictionary<Oid, PgOperator>();
        /// <summary>
        /// PgAggregate has no oid field, so this list has no key to look up by.
        /// </summary>
        public List<PgAggregate> PgAggregates { get; set; } = new List<PgAggregate>();
        public Dictionary<Oid, PgCollation> PgCollations { get; set; } = new Dictionary<Oid, PgCollation>();
        public Dictionary<Oid, PgCast> PgCasts { get; set; } = new Dictionary<Oid, PgCast>();

        public Dictionary<Oid, PgTsParser> PgTsParsers { get; set; } = new Dictionary<Oid, PgTsParser>();
        public Dictionary<Oid, PgTsTemplate> PgTsTemplates { get; set; } = new Dictionary<Oid, PgTsTemplate>();
        public Dictionary<Oid, V2.PgTsDict> PgTsDicts { get; set; } = new Dictionary<Oid, V2.PgTsDict>();
        public Dictionary<Oid, V2.PgTsConfig> PgTsConfigs { get; set; } = new Dictionary<Oid, V2.PgTsConfig>();

        /// <summary>
        /// Statistics objects form a list, while their column rows sit in the oid-keyed map below.
        /// </summary>
        public List<V2.PgStatisticExt> PgStatisticExts { get; set; } = new List<V2.PgStatisticExt>();
        public Dictionary<Oid, List<V2.PgStatisticsTableAttribute>> PgStatisticsTableAttributes { get; set; } = new Dictionary<Oid, List<V2.PgStatisticsTableAttribute>>();
        /// <summary>
        /// Policies and their roles are split: one policy per oid here, and its roles as a list in
        /// the next map.
        /// </summary>
        public Dictionary<Oid, V2.PgPolicy> PgPolicies { get; set; } = new Dictionary<Oid, V2.PgPolicy>();
        public Dictionary<Oid, List<V2.PgPolicyRole>> PgPolicyRoles { get; set; } = new Dictionary<Oid, List<V2.PgPolicyRole>>();
        public Dictionary<Oid, V2.PgSequence> PgSequences { get; set; } = new Dictionary<Oid, V2.PgSequence>();

        public Dictionary<Oid, V2.PgForeignTable> PgForeignTables { get; set; } = new Dictionary<Oid, V2.PgForeignTable>();
        public Dictionary<Oid, List<V2.PgOrdinaryForeignTableAttribute>> PgOrdinaryForeignTableAttributes { get; set; } = new Dictionary<Oid, List<V2.PgOrdinaryForeignTableAttribute>>();
        public Dictionary<Oid, List<PgForeignTableInheritance>> PgForeignTableInheritances { get; set; } = new Dictionary<Oid, List<PgForeignTableInheritance>>();
        public Dictionary<Oid, PgForeignDataWrapper> PgForeignDataWrappers { get; set; } = new Dictionary<Oid, PgForeignDataWrapper>();
        public Dictionary<Oid, PgForeignServer> PgForeignServers { get; set; } = new Dictionary<Oid, PgForeignServer>();
        public Dictionary<Oid, PgUserMapping> PgUserMappings { get; set; } = new Dictionary<Oid, PgUserMapping>();

        public Dictionary<Oid, PgExtension> PgExtensions { get; set; } = new Dictionary<Oid, PgExtension>();
        public Dictionary<Oid, PgRole> PgRoles { get; set; } = new Dictionary<Oid, PgRole>();
        /// <summary>
        /// Memberships as a list: a role granted to three members gives three rows, one per member.
        /// </summary>
        public List<PgAuthMember> PgAuthMembers { get; set; } = new List<PgAuthMember>();
        public Dictionary<Oid, PgDatabase> PgDatabases { get; set; } = new Dictionary<Oid, PgDatabase>();
        public Dictionary<Oid, PgPublication> PgPublications { get; set; } = new Dictionary<Oid, PgPublication>();
        public Dictionary<Oid, List<PgPublicationRel>> PgPublicationRels { get; set; } = new Dictionary<Oid, List<PgPublicationRel>>();
        public Dictionary<Oid, PgSubscription> PgSubscriptions { get; set; } = new Dictionary<Oid, PgSubscription>();
        public Dictionary<Oid, PgTablespace> PgTablespaces { get; set; } = new Dictionary<Oid, PgTablespace>();
        /// <summary>
        /// PgEventTrigger has no oid field of its own, so these rows are listed, not keyed.
        /// </summary>
        public List<PgEventTrigger> PgEventTriggers { get; set; } = new List<PgEventTrigger>();
        public Dictionary<Oid, PgAm> PgAccessMethods { get; set; } = new Dictionary<Oid, PgAm>();
        public Dictionary<Oid, PgNamespace> PgNamespaces { get; set; } = new Dictionary<Oid, PgNamespace>();

        // Rows of the older factories (FunctionFactory, IndexFactory, MaterializedViewFactory), keyed by oid.
        public Dictionary<Oid, PgType> PgTypes { get; set; } = new Dictionary<Oid, PgType>();
        public Dictionary<Oid, PgLang> PgLangs { get; set; } = new Dictionary<Oid, PgLang>();
        public Dictionary<Oid, PgClass> PgClasses { get; set; } = new Dictionary<Oid, PgClass>();
        public Dictionary<Oid, PgIndex> PgIndexes { get; set; } = new Dictionary<Oid, PgIndex>();
        /// <summary>
        /// Unlike PgClasses this map is list-valued: each PgAttribute carries AttRelId, and several
        /// attributes share one oid key.
        /// </summary>
        public Dictionary<Oid, List<PgAttribute>> PgAttributes { get; set; } = new Dictionary<Oid, List<PgAttribute>>();
    }
}
