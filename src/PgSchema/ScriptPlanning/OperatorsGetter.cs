/*
 * Lists the operators of a PgCatalog as DatabaseObjectCreator entries named by OprName and
 * OprNamespace. Each IOperator is built lazily by one shared OperatorMaker. The string overload
 * wraps one schema name for the list overload.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class OperatorsGetter
    {
        public static List<DatabaseObjectCreator<IOperator>> GetOperators(PgCatalog catalog, string schemaName = null)
        {
            // Null, empty or whitespace means no schema filter.
            return GetOperators(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IOperator>> GetOperators(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var operators = new List<DatabaseObjectCreator<IOperator>>();

            var operatorMaker = new OperatorMaker();

            foreach (var pgOperator in catalog.PgOperators)
            {
                // With names given, only operators in a listed OprNamespace pass.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgOperator.Value.OprNamespace))
                {
                    continue;
                }

                operators.Add(new DatabaseObjectCreator<IOperator>(() =>
                    {
                        return operatorMaker.Create(pgOperator.Value);
                    })
                    {
                        // Name is OprName alone, so two operators with the same name in one schema
                        // yield entries with equal Name and SchemaName.
                        Name = pgOperator.Value.OprName,
                        SchemaName = pgOperator.Value.OprNamespace
                    }
                    );
            }

            return operators;
        }
        
    }
}
