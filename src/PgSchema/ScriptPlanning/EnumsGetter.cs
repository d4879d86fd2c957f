/*
 * Lists enum types from a PostgreSQL catalog as deferred creators named by schema and type name.
 * When schema names are given, only enums whose namespace is among them are kept. Each creator's
 * delegate hands the enum row and the catalog's enum labels to EnumMaker.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class EnumsGetter
    {
        public static List<DatabaseObjectCreator<IEnum>> GetEnums(PgCatalog catalog, string schemaName = null)
        {
            // A null or whitespace name becomes an empty list, so GetEnums(catalog, " ") returns
            // every enum.
            return GetEnums(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IEnum>> GetEnums(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var enums = new List<DatabaseObjectCreator<IEnum>>();
            
            foreach (var pgEnumType in catalog.PgEnumTypes)
            {
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgEnumType.Value.TypNamespace))
                {
                    continue;
                }

                // Each delegate captures its own loop variable. PgEnumLabels is read from the
                // catalog only when the delegate runs, not now.
                enums.Add(new DatabaseObjectCreator<IEnum>(() =>
                    {
                        return EnumMaker.Create(pgEnumType.Value, catalog.PgEnumLabels);
                    })
                    {
                        Name = pgEnumType.Value.TypName,
                        SchemaName = pgEnumType.Value.TypNamespace
                    }
                    ); 
            }

            return enums;
        }
        
    }
}
