/*
 * Builds CREATE TYPE ... AS ENUM with its labels as string constants, followed by the owner and
 * comment parts under one STATEMENT node.
 */
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Create.Type
{
    /// <summary>CREATE TYPE name AS ENUM (labels); with the enum's owner and comment.</summary>
    public class CreateEnumStatement : Statement<IEnum>
    {
        private readonly ScriptingOptions m_ScriptingOptions;

        public CreateEnumStatement(ScriptingOptions scriptingOptions)
        {
            m_ScriptingOptions = scriptingOptions;
        }

        public override Node Build(IEnum enumType)
        {
            // Null Labels counts as empty. Each label becomes a string constant in list order, and
            // that order becomes the enum's sort order in PostgreSQL.
            var labels = (enumType.Labels ?? new System.Collections.Generic.List<string>()).Select(Nodes.StringConstant).ToList();

            // With no labels the ENUM_LABELS node is null, so the statement reads AS ENUM () for
            // an enum without values.
            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.CREATE_ENUM,
                    KeyWords.CREATE,
                    KeyWords.TYPE,
                    Nodes.Name(enumType.SchemaName, enumType.Name),
                    KeyWords.AS,
                    "ENUM",
                    "(",
                    labels.Count == 0 ? null : new Node(NonTerminalType.ENUM_LABELS, Nodes.CommaSeparated(labels)),
                    ")",
                    Nodes.Terminator()),
                Nodes.Owner("TYPE", Nodes.Name(enumType.SchemaName, enumType.Name), enumType.Owner, m_ScriptingOptions),
                Nodes.Comment("TYPE", Nodes.Name(enumType.SchemaName, enumType.Name), enumType.Comment));
        }
    }
}
