/*
 * Lists the operator families of a PgCatalog as DatabaseObjectCreator entries named by OpfName and
 * OpfNamespace. Each IOperatorFamily is deferred until its delegate runs on one shared
 * OperatorFamilyMaker. The string overload wraps one schema name for the list overload.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class OperatorFamiliesGetter
    {
        public static List<DatabaseObjectCreator<IOperatorFamily>> GetOperatorFamilies(PgCatalog catalog, string schemaName = null)
        {
            return GetOperatorFamilies(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IOperatorFamily>> GetOperatorFamilies(PgCatalog catalog, List<string> schemaNames = null)
        {
            // Null becomes an empty list so the filter below can read Count.
            schemaNames = schemaNames ?? new List<string>();
            var operatorFamilies = new List<DatabaseObjectCreator<IOperatorFamily>>();

            var operatorFamilyMaker = new OperatorFamilyMaker();

            foreach (var pgOpFamily in catalog.PgOpFamilies)
            {
                // An empty list keeps every family; otherwise OpfNamespace must be listed exactly,
                // case included.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgOpFamily.Value.OpfNamespace))
                {
                    continue;
                }

                operatorFamilies.Add(new DatabaseObjectCreator<IOperatorFamily>(() =>
                    {
                        // Each delegate uses its own pgOpFamily, as foreach variables are fresh
                        // per iteration.
                        return operatorFamilyMaker.Create(pgOpFamily.Value);
                    })
                    {
                        Name = pgOpFamily.Value.OpfName,
                        SchemaName = pgOpFamily.Value.OpfNamespace
                    }
                    );
            }

            return operatorFamilies;
        }
        
    }
}
