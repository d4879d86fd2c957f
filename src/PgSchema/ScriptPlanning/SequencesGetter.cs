/*
 * Lists the sequences of a PgCatalog as DatabaseObjectCreator entries named by RelName and
 * RelNamespace. Each ISequence is built only when its delegate runs, by one shared SequenceMaker.
 * The string overload wraps one schema name for the list overload.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class SequencesGetter
    {
        public static List<DatabaseObjectCreator<ISequence>> GetSequences(PgCatalog catalog, string schemaName = null)
        {
            // Null, empty or whitespace means no schema filter.
            return GetSequences(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<ISequence>> GetSequences(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var sequences = new List<DatabaseObjectCreator<ISequence>>();

            var sequenceMaker = new SequenceMaker();

            foreach (var pgSequence in catalog.PgSequences)
            {
                // With names given, only sequences whose RelNamespace is listed are kept; matching
                // is exact.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgSequence.Value.RelNamespace))
                {
                    continue;
                }

                sequences.Add(new DatabaseObjectCreator<ISequence>(() =>
                    {
                        // The maker gets only the sequence row.
                        return sequenceMaker.Create(pgSequence.Value);
                    })
                    {
                        Name = pgSequence.Value.RelName,
                        SchemaName = pgSequence.Value.RelNamespace
                    }
                    );
            }

            return sequences;
        }
        
    }
}
