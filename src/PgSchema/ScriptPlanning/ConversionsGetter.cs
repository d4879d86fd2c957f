/*
 * Lists the conversions of a PgCatalog as DatabaseObjectCreator entries named by ConName and
 * SchemaName. Each IConversion is built only when its delegate runs, by one ConversionMaker shared
 * across the list. The string overload wraps one schema name for the list overload.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class ConversionsGetter
    {
        public static List<DatabaseObjectCreator<IConversion>> GetConversions(PgCatalog catalog, string schemaName = null)
        {
            return GetConversions(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IConversion>> GetConversions(PgCatalog catalog, List<string> schemaNames = null)
        {
            // A null list is treated as empty, and an empty list disables the schema filter below.
            schemaNames = schemaNames ?? new List<string>();
            var conversions = new List<DatabaseObjectCreator<IConversion>>();

            var conversionMaker = new ConversionMaker();

            foreach (var pgConversion in catalog.PgConversions)
            {
                // Only conversions whose SchemaName is in the list pass when it has entries.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgConversion.Value.SchemaName))
                {
                    continue;
                }

                conversions.Add(new DatabaseObjectCreator<IConversion>(() =>
                    {
                        return conversionMaker.Create(pgConversion.Value);
                    })
                    {
                        Name = pgConversion.Value.ConName,
                        SchemaName = pgConversion.Value.SchemaName
                    }
                    );
            }

            return conversions;
        }
        
    }
}
