/*
 * Options object with one boolean switch per object kind, from access methods to views, which
 * callers turn off to leave kinds out. Each switch starts out true through its initializer, so an
 * object initializer or a later assignment only has to name the kinds being excluded. No switch
 * depends on another.
 */
namespace Comparison.Comparers
{
    /// <summary>Which kinds of object a snapshot reads; a new one reads every kind.</summary>
    public class ObjectTypeFilterOptions
    {
        /// <summary>
        /// Property initializers run before any object initializer, so new ObjectTypeFilterOptions
        /// { CompareViews = false } turns off only views and leaves the other 36 switches true.
        /// </summary>
        public bool CompareAccessMethods { get; set; } = true;
        public bool CompareAggregates { get; set; } = true;
        public bool CompareCasts { get; set; } = true;
        public bool CompareCollations { get; set; } = true;
        public bool CompareCompositeTypes { get; set; } = true;
        public bool CompareConversions { get; set; } = true;
        /// <summary>
        /// Turning off a broad kind such as schemas or databases leaves the narrower kinds, such as
        /// tables, on; each has to be turned off on its own.
        /// </summary>
        public bool CompareDatabases { get; set; } = true;
        public bool CompareDomains { get; set; } = true;
        public bool CompareEnums { get; set; } = true;
        public bool CompareEventTriggers { get; set; } = true;
        public bool CompareExtensions { get; set; } = true;
        public bool CompareForeignDataWrappers { get; set; } = true;
        public bool CompareForeignServers { get; set; } = true;
        public bool CompareForeignTables { get; set; } = true;
        public bool CompareFunctions { get; set; } = true;
        public bool CompareIndexes { get; set; } = true;
        public bool CompareMaterializedViews { get; set; } = true;
        public bool CompareOperatorFamilies { get; set; } = true;
        public bool CompareOperators { get; set; } = true;
        public bool ComparePolicies { get; set; } = true;
        /// <summary>
        /// Procedures and functions have separate switches, even though a single IFunction with its
        /// Procedure flag describes both.
        /// </summary>
        public bool CompareProcedures { get; set; } = true;
        public bool ComparePublications { get; set; } = true;
        public bool CompareRanges { get; set; } = true;
        public bool CompareRoles { get; set; } = true;
        public bool CompareSchemas { get; set; } = true;
        public bool CompareSequences { get; set; } = true;
        public bool CompareStatistics { get; set; } = true;
        public bool CompareSubscriptions { get; set; } = true;
        public bool CompareTables { get; set; } = true;
        public bool CompareTablespaces { get; set; } = true;
        public bool CompareTextSearchConfigurations { get; set; } = true;
        public bool CompareTextSearchDictionaries { get; set; } = true;
        public bool CompareTextSearchParsers { get; set; } = true;
        public bool CompareTextSearchTemplates { get; set; } = true;
        public bool CompareTriggers { get; set; } = true;
        public bool CompareUserMappings { get; set; } = true;
        public bool CompareViews { get; set; } = true;
    }
}
