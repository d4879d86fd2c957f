/*
 * Builds the script for an event trigger in three parts. First comes CREATE EVENT TRIGGER name ON
 * event with an optional WHEN TAG IN filter and EXECUTE FUNCTION schema.function(). After the
 * terminator come an ALTER that sets its enabled state and an owner change. Tags and Enabled each
 * return null when they have nothing to add, and one name node is shared by all three parts.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.EventTrigger
{
    /// <summary>CREATE EVENT TRIGGER with its event, tags and function, followed by its enabled state and owner.</summary>
    public class CreateEventTriggerStatement : Statement<IEventTrigger>
    {
        public override Node Build(IEventTrigger eventTrigger)
        {
            var name = Nodes.Name(eventTrigger.Name);

            // The function node appends "()" to the qualified name's text because EXECUTE FUNCTION
            // takes a call with an empty argument list; the owner step gets null options.
            return new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE, "EVENT", KeyWords.TRIGGER, name,
                KeyWords.ON, eventTrigger.Event,
                Tags(eventTrigger),
                KeyWords.EXECUTE, KeyWords.FUNCTION, new Node(Nodes.Name(eventTrigger.FunctionSchema, eventTrigger.FunctionName).Value + "()"),
                Nodes.Terminator(),
                Enabled(eventTrigger, name),
                Nodes.Owner("EVENT TRIGGER", name, eventTrigger.Owner, null));
        }

        private static Node Tags(IEventTrigger eventTrigger)
        {
            // Each tag becomes a string constant; a null or empty tag list returns null, which
            // drops the whole WHEN clause.
            var tags = (eventTrigger.Tags ?? new List<string>()).Select(Nodes.StringConstant).ToList();
            if (tags.Count == 0)
            {
                return null;
            }
            return new Node(NonTerminalType.EXPRESSION,
                new Node[] { "WHEN", "TAG", KeyWords.IN, "(" }
                    .Concat(Nodes.CommaSeparated(tags))
                    .Concat(new Node[] { ")" }));
        }

        private static Node Enabled(IEventTrigger eventTrigger, Node name)
        {
            string state;
            // 'D', 'R' and 'A' map to DISABLE, ENABLE REPLICA and ENABLE ALWAYS; any other
            // character returns null and no ALTER is written.
            switch (eventTrigger.Enabled)
            {
                case 'D':
                    state = "DISABLE";
                    break;
                case 'R':
                    state = "ENABLE REPLICA";
                    break;
                case 'A':
                    state = "ENABLE ALWAYS";
                    break;
                default:
                    return null;
            }
            return new Node(NonTerminalType.ALTER, KeyWords.ALTER, "EVENT", KeyWords.TRIGGER, name, state, Nodes.Terminator());
        }
    }
}
