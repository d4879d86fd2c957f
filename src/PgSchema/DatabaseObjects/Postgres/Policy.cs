/*
 * Holds a row-level security policy as plain data: its table, permissive flag, the command it
 * covers, the roles it applies to, and its USING and WITH CHECK expressions.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class Policy : IPolicy
    {
        public uint Oid { get; set; }
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string TableName { get; set; }
        public bool Permissive { get; set; }
        public PolicyCommand Command { get; set; }
        public List<string> Roles { get; set; }
        public string UsingExpression { get; set; }
        public string CheckExpression { get; set; }
    }
}
