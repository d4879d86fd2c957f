/*
 * Copies one pg_am catalog row into an AccessMethod, field for field.
 */
namespace DatabaseObjects.Postgres
{
    public class AccessMethodMaker
    {
        public IAccessMethod Create(Catalogs.PgAm pgAm)
        {
            // A null namespace name is stored as an empty string, so SchemaName is never null.
            return new AccessMethod
            {
                Name = pgAm.AmName,
                SchemaName = pgAm.NspName ?? string.Empty,
                Oid = pgAm.Oid.Value,
                Handler = pgAm.AmHandler,
                Type = pgAm.AmType
            };
        }
    }
}
