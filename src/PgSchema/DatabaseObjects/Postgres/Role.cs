/*
 * Holds a role as plain data: its attribute flags, connection limit, password value, optional
 * expiry, configuration settings, comment and the memberships granted in it.
 */
using System;
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class Role : IRole
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public bool SuperUser { get; set; }
        public bool CreateDatabase { get; set; }
        public bool CreateRole { get; set; }
        public bool Inherit { get; set; }
        public bool Login { get; set; }
        public bool Replication { get; set; }
        public bool BypassRls { get; set; }
        public int ConnectionLimit { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Null means no expiry; RoleMaker sets null when the row's value is DateTime.MinValue.
        /// </summary>
        public DateTime? ValidUntil { get; set; }
        public List<string> Configuration { get; set; }
        public string Comment { get; set; }
        public List<RoleMember> Members { get; set; }
    }
}
