/*
 * Settable model of a user mapping, holding the user and foreign server names, with options as a
 * list of strings.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class UserMapping : IUserMapping
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string UserName { get; set; }
        public string ServerName { get; set; }
        public List<string> Options { get; set; }
    }
}
