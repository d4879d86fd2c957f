/*
 * Builds a CREATE EXTENSION IF NOT EXISTS statement, so running the script where the extension is
 * already installed does not raise an error.
 */
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Extension
{
    /// <summary>CREATE EXTENSION IF NOT EXISTS name WITH SCHEMA schema VERSION 'version';</summary>
    public class CreateExtensionStatement : Statement<IExtension>
    {
        public override Node Build(IExtension extension)
        {
            // WITH is only written when a schema or a version follows it; with both empty the
            // statement ends right after the name. The version is written as a string constant,
            // the schema as a name.
            return new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE,
                KeyWords.EXTENSION,
                KeyWords.IF,
                KeyWords.NOT,
                KeyWords.EXISTS,
                new Node(NonTerminalType.EXTENSION_NAME, Nodes.Name(extension.Name)),
                string.IsNullOrEmpty(extension.ExtensionSchema) && string.IsNullOrEmpty(extension.Version) ? null : (Node)KeyWords.WITH,
                string.IsNullOrEmpty(extension.ExtensionSchema) ? null : new Node(NonTerminalType.SCHEMA_NAME, KeyWords.SCHEMA, Nodes.Name(extension.ExtensionSchema)),
                string.IsNullOrEmpty(extension.Version) ? null : new Node(NonTerminalType.OPTION, "VERSION", Nodes.StringConstant(extension.Version)),
                Nodes.Terminator());
        }
    }
}
