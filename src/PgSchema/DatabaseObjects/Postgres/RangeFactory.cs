using Catalogs;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes a range type from its pg_range row; a function that is not set ("-") is left null.</summary>
    public class RangeFactory
    {
        /// <summary>
        /// Oid is taken from rngtypid, the range type's own oid.
        /// </summary>
        public static IRange Create(PgRange pgRange)
        {
            return new Range
            {
                Oid = pgRange.RngTypid.Value,
                Name = pgRange.RangeName,
                SchemaName = pgRange.NspName,
                SubType = pgRange.SubTypeName,
                SubTypeOpClass = pgRange.SubOperator,
                Collation = pgRange.Collation,
                Canonical = NullIfNotSet(pgRange.RngCanonical),
                SubTypeDiff = NullIfNotSet(pgRange.RngSubdiff)
            };
        }

        private static string NullIfNotSet(string function)
        {
            // Both null or empty and "-" count as unset. For example, "-" becomes null, while any
            // other name is kept.
            return string.IsNullOrEmpty(function) || function == "-" ? null : function;
        }
    }
}
