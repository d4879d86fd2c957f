namespace DatabaseObjects.Postgres
{
    public class AccessMethodMaker
    {
        public IAccessMethod Create(Catalogs.PgAm pgAm)
        {
            return new AccessMethod
            {
                Name = pgAm.AmName,
                SchemaName = string.Empty,
                Oid = pgAm.Oid.Value,
                Handler = pgAm.AmHandler,
                HandlerSchema = pgAm.NspName ?? string.Empty,
                Type = pgAm.AmType
            };
        }
    }
}
