using System.Linq;
using Comparison.Comparers.Cluster;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements
{
    /// <summary>REVOKE privileges ON TABLE name FROM grantee (PUBLIC where the grantee is empty); an empty statement where there is no privilege to revoke.</summary>
    public class RevokePrivilegesStatement : Statement<NewPrivilegesDifference>
    {
        public override Node Build(NewPrivilegesDifference difference)
        {
            // Null and empty privilege names are dropped. With none left, an empty statement is
            // returned instead of a REVOKE with no privilege list.
            var privileges = (difference.Privileges ?? new System.Collections.Generic.List<string>()).Where(p => !string.IsNullOrEmpty(p)).ToList();
            if (privileges.Count == 0)
            {
                return new Node(NonTerminalType.STATEMENT);
            }

            // An empty grantee means PUBLIC, matching the aclitem text CreatePrivileges reads,
            // where =X/postgres has no grantee.
            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.REVOKE, new Node[] { KeyWords.REVOKE }
                    .Concat(Nodes.CommaSeparated(privileges.Select(p => new Node(p))))
                    .Concat(new Node[]
                    {
                        KeyWords.ON,
                        ObjectKind(difference.ComparisonObjectType),
                        Nodes.Name(difference.SchemaName, difference.Name),
                        KeyWords.FROM,
                        string.IsNullOrEmpty(difference.Grantee) ? KeyWords.PUBLIC : Nodes.Name(difference.Grantee),
                        Nodes.Terminator()
                    })));
        }

        /// <summary>The kind GRANT and REVOKE name the object by: ComparisonObjectType has no kinds of whole objects yet, so every object is taken as a table, view or materialized view.</summary>
        private static Node ObjectKind(ComparisonObjectType comparisonObjectType)
        {
            return KeyWords.TABLE;
        }
    }
}
