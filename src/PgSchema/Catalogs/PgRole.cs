/*
 * One role with its attribute flags, connection limit, password text, expiry, settings and
 * comment.
 */
using System;

namespace Catalogs
{
    public class PgRole
    {
        public string RolName { get; set; }
        public bool RolSuper { get; set; }
        public bool RolInherit { get; set; }
        public bool RolCreateRole { get; set; }
        public bool RolCreateDb { get; set; }
        public bool RolCanLogin { get; set; }
        public bool RolReplication { get; set; }
        /// <summary>
        /// PostgreSQL uses -1 here for no connection limit.
        /// </summary>
        public int RolConnLimit { get; set; }
        public string RolPassword { get; set; }
        public bool RolBypassRls { get; set; }
        /// <summary>
        /// A non-nullable DateTime: it cannot hold null, and an unset one equals DateTime.MinValue.
        /// </summary>
        public DateTime RolValidUntil { get; set; }
        public string[] RolConfig { get; set; }
        public Oid Oid { get; set; }
        public string Comment { get; set; }
    }
}
