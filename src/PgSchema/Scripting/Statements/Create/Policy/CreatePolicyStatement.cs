/*
 * Turns one policy object into a single CREATE POLICY statement node. Roles get a default when
 * none are set, and the USING and WITH CHECK clauses are replaced by null when their expression
 * text is empty. The static Role helper maps each role name to a node for the TO list.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Policy
{
    /// <summary>CREATE POLICY name ON table AS ... FOR command TO roles USING (...) WITH CHECK (...).</summary>
    public class CreatePolicyStatement : Statement<IPolicy>
    {
        public override Node Build(IPolicy policy)
        {
            // A null or empty role list falls back to PUBLIC, so the TO clause always names at
            // least one role.
            var roles = policy.Roles == null || policy.Roles.Count == 0 ? new List<string> { "PUBLIC" } : policy.Roles;

            return new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE,
                KeyWords.POLICY,
                Nodes.Name(policy.Name),
                KeyWords.ON,
                Nodes.Name(policy.SchemaName, policy.TableName),
                KeyWords.AS,
                policy.Permissive ? "PERMISSIVE" : "RESTRICTIVE",
                new Node(NonTerminalType.POLICY_COMMAND, KeyWords.FOR, policy.Command.ToString().ToUpperInvariant()),
                new Node(NonTerminalType.POLICY_ROLES,
                    new Node[] { KeyWords.TO }.Concat(Nodes.CommaSeparated(roles.Select(Role)))),
                string.IsNullOrEmpty(policy.UsingExpression) ? null : new Node(NonTerminalType.POLICY_USING, KeyWords.USING, "(", policy.UsingExpression, ")"),
                string.IsNullOrEmpty(policy.CheckExpression) ? null : new Node(NonTerminalType.POLICY_CHECK, KeyWords.WITH, KeyWords.CHECK, "(", policy.CheckExpression, ")"),
                Nodes.Terminator());
        }

        /// <summary>
        /// Only the exact, case-sensitive name PUBLIC becomes the PUBLIC keyword; every other role
        /// name goes through Nodes.Name.
        /// </summary>
        private static Node Role(string role)
        {
            return role == "PUBLIC" ? (Node)KeyWords.PUBLIC : Nodes.Name(role);
        }
    }
}
