/*
 * Lists every cast in a PgCatalog as a DatabaseObjectCreator with an empty SchemaName, building
 * each ICast lazily. Before the loop it gathers a map from type Oid to schema name across several
 * catalog type collections. Every cast delegate shares that map and one CastMaker. The schema
 * names passed in are not used to filter.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class CastsGetter
    {
        public static List<DatabaseObjectCreator<ICast>> GetCasts(PgCatalog catalog, string schemaName = null)
        {
            return GetCasts(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<ICast>> GetCasts(PgCatalog catalog, List<string> schemaNames = null)
        {
            var casts = new List<DatabaseObjectCreator<ICast>>();

            var castMaker = new CastMaker();

            var typeSchemas = new Dictionary<Oid, string>();
            // For an Oid in more than one collection the last loop wins, so ranges outrank
            // composite types, which outrank domains, enums and argument types.
            foreach (var type in catalog.PgFunctionArgumentTypes.Values) typeSchemas[type.Oid] = type.TypNamespace;
            foreach (var type in catalog.PgEnumTypes.Values) typeSchemas[type.Oid] = type.TypNamespace;
            foreach (var type in catalog.PgDomains.Values) typeSchemas[type.Oid] = type.TypNamespace;
            foreach (var type in catalog.PgClassCompositeTypes.Values) typeSchemas[type.Oid] = type.TypNamespace;
            foreach (var range in catalog.PgRanges) typeSchemas[range.RngTypid] = range.NspName;

            foreach (var pgCast in catalog.PgCasts)
            {
                casts.Add(new DatabaseObjectCreator<ICast>(() =>
                    {
                        return castMaker.Create(pgCast.Value, typeSchemas);
                    })
                    {
                        // Name joins source and target type names, e.g. int4 and text give
                        // int4_to_text.
                        Name = pgCast.Value.SourceTypeName + "_to_" + pgCast.Value.TargetTypeName,
                        SchemaName = string.Empty
                    }
                    );
            }

            return casts;
        }
        
    }
}
