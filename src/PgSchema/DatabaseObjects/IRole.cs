/*
 * Contracts for a role and its memberships. A role holds its privilege flags, connection limit,
 * password, optional expiry, configuration strings, comment and a list of members.
 */
using System;
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface IRole : INameable
    {
        uint Oid { get; set; }
        bool SuperUser { get; set; }
        bool CreateDatabase { get; set; }
        bool CreateRole { get; set; }
        bool Inherit { get; set; }
        bool Login { get; set; }
        bool Replication { get; set; }
        bool BypassRls { get; set; }
        int ConnectionLimit { get; set; }
        string Password { get; set; }
        /// <summary>
        /// ValidUntil is nullable, so a role with no expiry can hold null instead of a placeholder
        /// date.
        /// </summary>
        DateTime? ValidUntil { get; set; }
        List<string> Configuration { get; set; }
        string Comment { get; set; }
        List<RoleMember> Members { get; set; }
    }

    /// <summary>A role granted membership in another role. Named after the member.</summary>
    public class RoleMember : DatabaseObjectName
    {
        public string Member { get; set; }
        public string Grantor { get; set; }
        public bool AdminOption { get; set; }
    }
}
