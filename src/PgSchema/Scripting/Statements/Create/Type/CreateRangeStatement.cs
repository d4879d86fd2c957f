/*
 * Builds CREATE TYPE ... AS RANGE with its options inside parentheses. SUBTYPE is always written;
 * SUBTYPE_OPCLASS, COLLATION, CANONICAL and SUBTYPE_DIFF are each written only when set, in that
 * order. Unlike the enum and composite statements, Build adds no owner, comment or privilege parts
 * and does not read the stored scripting options.
 */
using System.Collections.Generic;
using DatabaseObjects;
using DatabaseObjects.Postgres;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Domain;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Create.Type
{
    /// <summary>CREATE TYPE name AS RANGE (SUBTYPE = ..., SUBTYPE_OPCLASS = ..., COLLATION = ..., CANONICAL = ..., SUBTYPE_DIFF = ...);</summary>
    public class CreateRangeStatement : Statement<IRange>
    {
        private readonly ScriptingOptions m_ScriptingOptions;

        public CreateRangeStatement(ScriptingOptions scriptingOptions)
        {
            m_ScriptingOptions = scriptingOptions;
        }

        public override Node Build(IRange range)
        {
            // SUBTYPE goes through DataType.SqlName with a null schema and a modifier of -1.
            var options = new List<Node>
            {
                new Node(NonTerminalType.OPTION, "SUBTYPE", "=", new Node(DataType.SqlName(range.SubType, null, -1)))
            };

            if (!string.IsNullOrEmpty(range.SubTypeOpClass))
            {
                options.Add(new Node(NonTerminalType.OPTION, "SUBTYPE_OPCLASS", "=", Nodes.Name(range.SubTypeOpClass)));
            }

            // The collation goes through CreateDomainStatement.CollationName with no schema. A
            // null result leaves the COLLATION option out.
            var collation = CreateDomainStatement.CollationName(range.Collation, null);
            if (collation != null)
            {
                options.Add(new Node(NonTerminalType.OPTION, "COLLATION", "=", new Node(collation)));
            }

            // CANONICAL and SUBTYPE_DIFF text is written as given, not passed through Nodes.Name
            // the way SUBTYPE_OPCLASS is.
            if (!string.IsNullOrEmpty(range.Canonical))
            {
                options.Add(new Node(NonTerminalType.OPTION, "CANONICAL", "=", new Node(range.Canonical)));
            }

            if (!string.IsNullOrEmpty(range.SubTypeDiff))
            {
                options.Add(new Node(NonTerminalType.OPTION, "SUBTYPE_DIFF", "=", new Node(range.SubTypeDiff)));
            }

            var children = new List<Node>
            {
                KeyWords.CREATE,
                KeyWords.TYPE,
                Nodes.Name(range.SchemaName, range.Name),
                KeyWords.AS,
                "RANGE",
                "("
            };
            children.AddRange(Nodes.CommaSeparated(options));
            children.Add(")");
            children.Add(Nodes.Terminator());

            return new Node(NonTerminalType.STATEMENT, children);
        }
    }
}
