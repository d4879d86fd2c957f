/*
 * Copies a pg_conversion row field for field into a Conversion.
 */
using Catalogs;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes an encoding conversion from its pg_conversion row.</summary>
    public class ConversionMaker
    {
        /// <summary>
        /// ConForEncoding maps to SourceEncoding, ConToEncoding to DestinationEncoding and ConProc
        /// to Function; every value passes through unchanged, nulls included.
        /// </summary>
        public IConversion Create(PgConversion pgConversion)
        {
            return new Conversion
            {
                Oid = pgConversion.Oid.Value,
                Name = pgConversion.ConName,
                SchemaName = pgConversion.SchemaName,
                Owner = pgConversion.Owner,
                SourceEncoding = pgConversion.ConForEncoding,
                DestinationEncoding = pgConversion.ConToEncoding,
                Function = pgConversion.ConProc,
                Default = pgConversion.ConDefault
            };
        }
    }
}
