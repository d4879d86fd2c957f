using Catalogs;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes an extension from its pg_extension row; an extension is outside schemas, the schema it is installed in is ExtensionSchema.</summary>
    public class ExtensionMaker
    {
        public IExtension Create(PgExtension pgExtension)
        {
            // Version and Relocatable are copied as read. This row provides no owner, comment or
            // privileges.
            return new Extension
            {
                Oid = pgExtension.Oid.Value,
                Name = pgExtension.ExtName,
                SchemaName = string.Empty,
                ExtensionSchema = pgExtension.SchemaName,
                Version = pgExtension.ExtVersion,
                Relocatable = pgExtension.ExtRelocatable
            };
        }
    }
}
