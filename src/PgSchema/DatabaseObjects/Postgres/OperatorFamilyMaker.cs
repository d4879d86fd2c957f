/*
 * Copies one pg_opfamily row into an OperatorFamily: oid, name, schema, access method and owner.
 */
using Catalogs;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes an operator family from its pg_opfamily row.</summary>
    public class OperatorFamilyMaker
    {
        /// <summary>
        /// No field is defaulted, so null values in the row pass through unchanged.
        /// </summary>
        public IOperatorFamily Create(PgOpFamily pgOpFamily)
        {
            return new OperatorFamily
            {
                Oid = pgOpFamily.Oid.Value,
                Name = pgOpFamily.OpfName,
                SchemaName = pgOpFamily.OpfNamespace,
                AccessMethod = pgOpFamily.OpfMethod,
                Owner = pgOpFamily.OpfOwner
            };
        }
    }
}
