/*
 * Gives procedures the same IFunction creators as functions, with the string overload wrapping one
 * schema name into a list.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;

namespace ScriptPlanning
{
    public static class ProceduresGetter
    {
        public static List<DatabaseObjectCreator<IFunction>> GetProcedures(PgCatalog catalog, string schemaName = null)
        {
            return GetProcedures(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        /// <summary>Procedures are made as functions are: FunctionsGetter over a catalog whose functions are the procedures.</summary>
        public static List<DatabaseObjectCreator<IFunction>> GetProcedures(PgCatalog catalog, List<string> schemaNames = null)
        {
            // Only PgFunctions and PgFunctionArgumentTypes are copied into the new catalog; its
            // other members are left as a new PgCatalog sets them.
            var procedures = new PgCatalog
            {
                PgFunctions = catalog.PgProcedures,
                PgFunctionArgumentTypes = catalog.PgFunctionArgumentTypes
            };

            // The schema names pass through unchanged, so filtering is whatever FunctionsGetter
            // applies.
            return FunctionsGetter.GetFunctions(procedures, schemaNames);
        }
    }
}
