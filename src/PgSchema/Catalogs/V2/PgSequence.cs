/*
 * Data holder for one sequence: relation identifier, name, schema, owner, privileges, data type
 * name and identifier, and its 64-bit start, increment, bounds, cache and last value, plus the
 * cycle flag.
 */
namespace Catalogs.V2
{
    public class PgSequence
    {
        public Oid SeqRelId { get; set; }
        public string RelName { get; set; }
        public string RelAcl { get; set; }
        public string RelOwner { get; set; }
        public string RelNamespace { get; set; }
        public string SeqType { get; set; }
        public Oid SeqTypId { get; set; }
        public long SeqStart { get; set; }
        public long SeqIncrement { get; set; }
        public long SeqMax { get; set; }
        public long SeqMin { get; set; }
        public long SeqCache { get; set; }
        public bool SeqCycle { get; set; }
        public long SeqLastValue { get; set; }
    }
}
