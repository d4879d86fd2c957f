using System.Collections.Generic;
using System.Linq;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class ProceduresGetter
    {
        public static List<DatabaseObjectCreator<IFunction>> GetProcedures(PgCatalog catalog, string schemaName = null)
        {
            return GetProcedures(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IFunction>> GetProcedures(PgCatalog catalog, List<string> schemaNames = null)
        {
            var procedures = new List<DatabaseObjectCreator<IFunction>>();

            var functionMaker = new FunctionMaker();

            foreach (var pgProcedure in catalog.PgProcedures)
            {
                var args = !string.IsNullOrWhiteSpace(pgProcedure.Value.ProArgTypes)
                    ? pgProcedure.Value.ProArgTypes?.Split(" ")
                        .Select(oid => DataType.GetDataTypeCommonName(
                            catalog.PgFunctionArgumentTypes[new Oid(uint.Parse(oid))].TypName))
                    : new List<string>();
                    
                procedures.Add(new DatabaseObjectCreator<IFunction>(
                    () =>
                    {
                        return functionMaker.CreateFunction(pgProcedure.Value, catalog.PgFunctionArgumentTypes);
                    }
                    )
                    {
                        SchemaName = pgProcedure.Value.ProNamespace,
                        Name = pgProcedure.Value.ProName + " " + string.Join(',', args)
                    }
                );
                
            }

            return procedures;
        }
        
    }
}
