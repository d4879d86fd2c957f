/*
 * One attribute of a composite type, carrying the full column row with resolved type and collation
 * names, its default text, comment and a constraint code.
 */
namespace Catalogs.V2
{
    public class PgClassCompositeTypeAttribute
    {
        public Oid AttRelId { get; set; }
        public string AttName { get; set; }
        public Oid AttTypId { get; set; }
        public string DataTypeName { get; set; }
        public string DataTypeSchema { get; set; }
        public char TypStorage { get; set; }
        public int AttStatTarget { get; set; }
        /// <summary>
        /// Fixed byte length of the type, or -1 for a variable-length type such as text.
        /// </summary>
        public short AttLen { get; set; }
        public short AttNum { get; set; }
        public int AttNDims { get; set; }
        public int AttCacheOff { get; set; }
        /// <summary>
        /// Type modifier such as a varchar length; -1 means none.
        /// </summary>
        public int AttTypMod { get; set; }
        public bool AttByVal { get; set; }
        public char AttStorage { get; set; }
        public char AttAlign { get; set; }
        public bool AttNotNull { get; set; }
        public bool AttHasDef { get; set; }
        public string ColumnDefault { get; set; }
        public bool AttIsDropped { get; set; }
        /// <summary>
        /// Empty for an ordinary column, 'a' for always and 'd' for by-default identity; an unset
        /// C# char holds '\0'.
        /// </summary>
        public char AttIdentity { get; set; }
        public bool AttIsLocal { get; set; }
        public int AttInhCount { get; set; }
        public Oid AttCollation { get; set; }
        public string CollationName { get; set; }
        public string CollationSchema { get; set; }
        public string AttAcl { get; set; }
        public string[] AttOptions { get; set; }
        public string[] AttFdwOptions { get; set; }
        public string Comment { get; set; }
        public char ConType { get; set; }
    }
}
