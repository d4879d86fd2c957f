/*
 * Contract for a policy: table, permissive flag, command, roles, and using and check expressions;
 * All is PolicyCommand's first member and therefore its default.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface IPolicy : INameable
    {
        uint Oid { get; set; }
        string TableName { get; set; }
        bool Permissive { get; set; }
        PolicyCommand Command { get; set; }
        List<string> Roles { get; set; }
        string UsingExpression { get; set; }
        string CheckExpression { get; set; }
    }

    public enum PolicyCommand
    {
        All,
        Select,
        Insert,
        Update,
        Delete
    }
}
