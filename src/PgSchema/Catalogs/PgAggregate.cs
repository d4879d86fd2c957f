/*
 * Holds one aggregate purely as text: its name, schema and owner, plus name and schema pairs for
 * SFunc and SType.
 */
namespace Catalogs
{
    public class PgAggregate
    {
        public string AggName { get; set; }
        public string AggSchema { get; set; }
        public string Owner { get; set; }
        public string SFuncName { get; set; }
        public string SFuncSchema { get; set; }
        public string STypeName { get; set; }
        public string STypeSchema { get; set; }
    }
}
