/*
 * Builds a CREATE TRIGGER statement tree from a trigger's timing, events, table, transition
 * tables, row or statement level, condition and function. When needed, an ALTER TABLE statement
 * that sets the trigger's enabled state follows it. Each helper returns a sub-node, or null when
 * its clause is absent, and Build places the sub-nodes in SQL clause order. The table name node is
 * built once and shared by the ON clause and the ALTER TABLE statement.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Trigger
{
    /// <summary>CREATE TRIGGER, and the ALTER TABLE that sets how it fires when it is not enabled as usual.</summary>
    public class CreateTriggerStatement : Statement<ITrigger>
    {
        public override Node Build(ITrigger trigger)
        {
            var table = Nodes.Name(trigger.TableSchemaName, trigger.TableName);

            // The WHEN clause appears only when Condition is non-empty. The function is written as
            // its qualified name text with "()" appended, so it never carries arguments.
            return new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE,
                KeyWords.TRIGGER,
                Nodes.Name(trigger.Name),
                When(trigger),
                KeyWords.ON,
                new Node(NonTerminalType.TRIGGER_TABLE, table),
                Referencing(trigger),
                new Node(NonTerminalType.TRIGGER_FOR_EACH, KeyWords.FOR, "EACH", trigger.ForEachRow ? "ROW" : "STATEMENT"),
                string.IsNullOrEmpty(trigger.Condition) ? null : new Node(NonTerminalType.TRIGGER_ACTION_CONDITION, "WHEN", "(", trigger.Condition, ")"),
                new Node(NonTerminalType.TRIGGER_EXECUTE, KeyWords.EXECUTE, KeyWords.FUNCTION,
                    new Node(Nodes.Name(trigger.FunctionSchemaName, trigger.FunctionName).Value + "()")),
                Nodes.Terminator(),
                Enabled(trigger, table));
        }

        /// <summary>
        /// Maps Before to BEFORE and InsteadOf to INSTEAD OF; every other timing value falls
        /// through to AFTER. The events follow, joined by OR.
        /// </summary>
        private static Node When(ITrigger trigger)
        {
            var nodes = new List<Node>();
            switch (trigger.Timing)
            {
                case TriggerTiming.Before:
                    nodes.Add("BEFORE");
                    break;
                case TriggerTiming.InsteadOf:
                    nodes.Add("INSTEAD");
                    nodes.Add(KeyWords.OF);
                    break;
                default:
                    nodes.Add("AFTER");
                    break;
            }

            // The first flag puts OR only between events: events whose ToString values are Insert
            // and Update give INSERT OR UPDATE. Null Events leaves the timing keyword alone.
            var first = true;
            foreach (var triggerEvent in trigger.Events ?? new List<TriggerEvent>())
            {
                if (!first)
                {
                    nodes.Add(KeyWords.OR);
                }
                first = false;
                nodes.Add(triggerEvent.ToString().ToUpperInvariant());
            }

            return new Node(NonTerminalType.TRIGGER_WHEN, nodes);
        }

        /// <summary>
        /// Returns null when neither transition table is named. Otherwise it writes REFERENCING,
        /// followed by OLD TABLE AS and/or NEW TABLE AS, with OLD always first.
        /// </summary>
        private static Node Referencing(ITrigger trigger)
        {
            if (string.IsNullOrEmpty(trigger.OldTableName) && string.IsNullOrEmpty(trigger.NewTableName))
            {
                return null;
            }

            var nodes = new List<Node> { "REFERENCING" };
            if (!string.IsNullOrEmpty(trigger.OldTableName))
            {
                nodes.AddRange(new Node[] { "OLD", KeyWords.TABLE, KeyWords.AS, Nodes.Name(trigger.OldTableName) });
            }
            if (!string.IsNullOrEmpty(trigger.NewTableName))
            {
                nodes.AddRange(new Node[] { "NEW", KeyWords.TABLE, KeyWords.AS, Nodes.Name(trigger.NewTableName) });
            }

            return new Node(NonTerminalType.TRIGGER_REFERENCING_TABLE, nodes);
        }

        /// <summary>
        /// Only 'D', 'R' and 'A' produce an ALTER TABLE ... DISABLE, ENABLE REPLICA or ENABLE
        /// ALWAYS TRIGGER statement. Any other value returns null, so no extra statement follows
        /// the create.
        /// </summary>
        private static Node Enabled(ITrigger trigger, Node table)
        {
            string setting;
            switch (trigger.Enabled)
            {
                case 'D':
                    setting = "DISABLE";
                    break;
                case 'R':
                    setting = "ENABLE REPLICA";
                    break;
                case 'A':
                    setting = "ENABLE ALWAYS";
                    break;
                default:
                    return null;
            }

            return new Node(NonTerminalType.TRIGGER_ENABLED,
                KeyWords.ALTER, KeyWords.TABLE, table, setting, KeyWords.TRIGGER, Nodes.Name(trigger.Name), Nodes.Terminator());
        }
    }
}
