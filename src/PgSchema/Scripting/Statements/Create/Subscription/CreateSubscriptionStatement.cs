/*
 * Builds CREATE SUBSCRIPTION with the connection info as a string constant, the publication list
 * and a WITH parameter list from Parameters. An owner statement with null scripting options
 * follows.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Subscription
{
    /// <summary>
    /// CREATE SUBSCRIPTION with its connection, publications and parameters, followed by its owner.
    /// It is scripted WITH (connect = false), so running it does not connect; PostgreSQL then requires enabled = false.
    /// </summary>
    public class CreateSubscriptionStatement : Statement<ISubscription>
    {
        public override Node Build(ISubscription subscription)
        {
            var name = Nodes.Name(subscription.Name);

            return new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE, "SUBSCRIPTION", name,
                KeyWords.CONNECTION, Nodes.StringConstant(subscription.ConnectionInfo),
                new Node(NonTerminalType.SUBSCRIPTION_PUBLICATION,
                    new Node[] { "PUBLICATION" }.Concat(Nodes.CommaSeparated((subscription.Publications ?? new List<string>()).Select(p => Nodes.Name(p))))),
                Parameters(subscription),
                Nodes.Terminator(),
                Nodes.Owner("SUBSCRIPTION", name, subscription.Owner, null));
        }

        private static Node Parameters(ISubscription subscription)
        {
            // Parameters come out in a fixed order: enabled, slot_name, the optional
            // synchronous_commit, then connect.
            var parameters = new List<Node>
            {
                new Node(NonTerminalType.PARAMETER, "enabled", "=", "false"),
                new Node(NonTerminalType.PARAMETER, "slot_name", "=",
                    string.IsNullOrEmpty(subscription.SlotName) ? new Node("NONE") : Nodes.StringConstant(subscription.SlotName))
            };
            // synchronous_commit is added only when the object has a non-empty value, which is
            // then written as a string constant.
            if (!string.IsNullOrEmpty(subscription.SynchronousCommit))
            {
                parameters.Add(new Node(NonTerminalType.PARAMETER, "synchronous_commit", "=", Nodes.StringConstant(subscription.SynchronousCommit)));
            }
            parameters.Add(new Node(NonTerminalType.PARAMETER, "connect", "=", "false"));

            return new Node(NonTerminalType.SUBSCRIPTION_PARAMETERS,
                new Node[] { KeyWords.WITH, "(" }
                    .Concat(Nodes.CommaSeparated(parameters))
                    .Concat(new Node[] { ")" }));
        }
    }
}
