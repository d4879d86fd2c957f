namespace DatabaseObjects
{
    /// <summary>What every relation (table, view, materialized view) has.</summary>
    public class Relation : INameable
    {
        /// <summary>
        /// The raw unsigned oid value, not the Oid wrapper of the catalog rows.
        /// </summary>
        public uint Oid { get; set; }
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string Owner { get; set; }
        public string Tablespace { get; set; }
        public string Comment { get; set; }
    }
}
