/*
 * Lists functions from a PostgreSQL catalog as deferred creators, filtered by namespace like the
 * other getters. Unlike them, it does work per function up front: it maps the function's
 * space-separated argument type OIDs to common type names. Each creator's Name then carries the
 * signature, which keeps overloads of one function apart. One FunctionMaker instance is shared by
 * every delegate built here.
 */
using System.Collections.Generic;
using System.Linq;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class FunctionsGetter
    {
        public static List<DatabaseObjectCreator<IFunction>> GetFunctions(PgCatalog catalog, string schemaName = null)
        {
            return GetFunctions(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IFunction>> GetFunctions(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var functions = new List<DatabaseObjectCreator<IFunction>>();

            var functionMaker = new FunctionMaker();

            foreach (var pgFunction in catalog.PgFunctions)
            {
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgFunction.Value.ProNamespace))
                {
                    continue;
                }

                // Each token is parsed as a uint OID and looked up in PgFunctionArgumentTypes. A
                // non-numeric token or an OID missing from that map throws during listing, because
                // string.Join below enumerates the sequence at once.
                var args = !string.IsNullOrWhiteSpace(pgFunction.Value.ProArgTypes)
                    ? pgFunction.Value.ProArgTypes?.Split(" ")
                        .Select(oid => DataType.GetDataTypeCommonName(
                            catalog.PgFunctionArgumentTypes[new Oid(uint.Parse(oid))].TypName))
                    : new List<string>();
                    
                functions.Add(new DatabaseObjectCreator<IFunction>(
                    () =>
                    {
                        return functionMaker.CreateFunction(pgFunction.Value, catalog.PgFunctionArgumentTypes);
                    }
                    )
                    {
                        SchemaName = pgFunction.Value.ProNamespace,
                        Name = pgFunction.Value.ProName + " " + string.Join(',', args)
                    }
                );
                
            }

            return functions;
        }
        
    }
}
