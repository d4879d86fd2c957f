/*
 * Builds one statement node for a schema. It holds the guarded CREATE SCHEMA with an optional
 * AUTHORIZATION clause, then the comment and privilege statements for the same name.
 */
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Create.Schema
{
    /// <summary>CREATE SCHEMA IF NOT EXISTS name AUTHORIZATION owner; with the schema's comment and grants (public is in every new database).</summary>
    public class CreateSchemaStatement : Statement<ISchema>
    {
        /// <summary>
        /// May be null; Build reads it through a null-conditional check.
        /// </summary>
        private readonly ScriptingOptions m_ScriptingOptions;

        public CreateSchemaStatement(ScriptingOptions scriptingOptions)
        {
            m_ScriptingOptions = scriptingOptions;
        }

        public override Node Build(ISchema schema)
        {
            var name = Nodes.Name(schema.Name);
            // AUTHORIZATION is left out when the options ask to ignore owners or when the schema
            // has no owner. Null options count as not ignoring owners.
            var authorization = m_ScriptingOptions?.IgnoreOwner == true || string.IsNullOrEmpty(schema.Owner)
                ? null
                : new Node(NonTerminalType.SCHEMA_AUTHORIZATION, "AUTHORIZATION", Nodes.Name(schema.Owner));

            return new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE,
                KeyWords.SCHEMA,
                new Node(NonTerminalType.EXISTENCE_CHECK, KeyWords.IF, KeyWords.NOT, KeyWords.EXISTS),
                new Node(NonTerminalType.SCHEMA_NAME, name),
                authorization,
                Nodes.Terminator(),
                Nodes.Comment("SCHEMA", Nodes.Name(schema.Name), schema.Comment),
                Nodes.Privileges("SCHEMA", Nodes.Name(schema.Name), schema.Privileges));
        }
    }
}
