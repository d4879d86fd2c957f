/*
 * Copies a pg_collation row one to one into a Collation, with no renaming or fallbacks.
 */
using Catalogs;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes a collation from its pg_collation row.</summary>
    public class CollationMaker
    {
        /// <summary>
        /// Every value passes through unchanged, so a null in the row stays null in the result, the
        /// schema name included.
        /// </summary>
        public ICollation Create(PgCollation pgCollation)
        {
            return new Collation
            {
                Oid = pgCollation.Oid.Value,
                Name = pgCollation.CollName,
                SchemaName = pgCollation.SchemaName,
                Owner = pgCollation.Owner,
                Provider = pgCollation.CollProvider,
                LcCollate = pgCollation.CollCollate,
                LcCType = pgCollation.CollCType
            };
        }
    }
}
