/*
 * One database row; owner, encoding, tablespace and access list come as text, while the last
 * system oid is an Oid.
 */
namespace Catalogs
{
    public class PgDatabase
    {
        public Oid Oid { get; set; }
        public string DatName { get; set; }
        public string DatDba { get; set; }
        public string Encoding { get; set; }
        public string DatCollate { get; set; }
        public string DatCType { get; set; }
        public bool DatIsTemplate { get; set; }
        public bool DatAllowConn { get; set; }
        /// <summary>
        /// PostgreSQL uses -1 here to mean no connection limit.
        /// </summary>
        public int DatConnLimit { get; set; }
        public Oid DatLastSysOid { get; set; }
        public uint DatFrozenXid { get; set; }
        public string DatTablespace { get; set; }
        public string DatAcl { get; set; }
    }
}
