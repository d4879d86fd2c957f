/*
 * Builds a CREATE SEQUENCE statement in which every numeric option and the cycle flag are written
 * out explicitly. It then adds the owner and privilege statements for the same qualified name,
 * using the options passed to the constructor.
 */
using System.Collections.Generic;
using DatabaseObjects;
using DatabaseObjects.Postgres;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Create.Sequence
{
    /// <summary>CREATE SEQUENCE name AS type INCREMENT BY ... MINVALUE ... MAXVALUE ... START WITH ... CACHE ... [NO] CYCLE; with its owner and grants.</summary>
    public class CreateSequenceStatement : Statement<ISequence>
    {
        private readonly ScriptingOptions m_ScriptingOptions;

        public CreateSequenceStatement(ScriptingOptions scriptingOptions)
        {
            m_ScriptingOptions = scriptingOptions;
        }

        public override Node Build(ISequence sequence)
        {
            var name = Nodes.Name(sequence.SchemaName, sequence.Name);

            return new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE,
                KeyWords.SEQUENCE,
                name,
                string.IsNullOrEmpty(sequence.DataType) ? null : new Node(NonTerminalType.SEQUENCE_DATATYPE, KeyWords.AS, new Node(DataType.GetDataTypeCommonName(sequence.DataType))),
                new Node(NonTerminalType.SEQUENCE_INCREMENT, "INCREMENT", KeyWords.BY, new Node(sequence.Increment.ToString())),
                new Node(NonTerminalType.SEQUENCE_MIN, "MINVALUE", new Node(sequence.MinValue.ToString())),
                new Node(NonTerminalType.SEQUENCE_MAX, "MAXVALUE", new Node(sequence.MaxValue.ToString())),
                new Node(NonTerminalType.SEQUENCE_START, "START", KeyWords.WITH, new Node(sequence.Start.ToString())),
                new Node(NonTerminalType.SEQUENCE_CACHE, "CACHE", new Node(sequence.Cache.ToString())),
                new Node(NonTerminalType.SEQUENCE_CYCLE, sequence.Cycle ? new Node[] { "CYCLE" } : new Node[] { "NO", "CYCLE" }),
                Nodes.Terminator(),
                Nodes.Owner("SEQUENCE", Nodes.Name(sequence.SchemaName, sequence.Name), sequence.Owner, m_ScriptingOptions),
                Nodes.Privileges("SEQUENCE", Nodes.Name(sequence.SchemaName, sequence.Name), sequence.Privileges));
        }
    }
}
