using System.Collections.Generic;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Table
{
    /// <summary>DROP TABLE of the table to drop, then the CREATE TABLE statement of the table to create.</summary>
    public class DropRecreateTableStatement : Statement<DropAndRecreateTable>
    {
        public DropRecreateTableStatement(ScriptingOptions scriptingOptions)
        {
            ScriptingOptions = scriptingOptions;
        }

        public ScriptingOptions ScriptingOptions { get; set; }

        public override Node Build(DropAndRecreateTable dropAndRecreate)
        {
            var drop = dropAndRecreate.TableToDrop;
            var nodes = new List<Node>
            {
                new Node(NonTerminalType.DROP, KeyWords.DROP, KeyWords.TABLE, Nodes.Name(drop.SchemaName, drop.Name), Nodes.Terminator())
            };

            // The CREATE TABLE statement's parts go under this statement's root, so that they keep their own line breaks;
            // its owner is a TABLE_OWNER part here, the name that the drop and create formatter puts on a line of its own.
            foreach (var node in new CreateTableStatement(ScriptingOptions).Build(dropAndRecreate.TableToCreate).Children)
            {
                if (node.NonTerminalType == NonTerminalType.OBJECT_OWNER)
                {
                    node.NonTerminalType = NonTerminalType.TABLE_OWNER;
                }
                nodes.Add(node);
            }

            return new Node(NonTerminalType.STATEMENT, nodes);
        }
    }
}
