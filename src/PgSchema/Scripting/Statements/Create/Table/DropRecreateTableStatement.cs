using System.Collections.Generic;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Table
{
    /// <summary>DROP TABLE of the table to drop, then the CREATE TABLE statement of the table to create.</summary>
    public class DropRecreateTableStatement : DropRecreateStatement<DropAndRecreateTable>
    {
        public DropRecreateTableStatement(ScriptingOptions scriptingOptions)
            : base(scriptingOptions)
        {
        }

        /// <summary>
        /// The table dropped is TableToDrop, which may differ from TableToCreate.
        /// </summary>
        protected override IEnumerable<Node> Dropped(DropAndRecreateTable dropAndRecreate)
        {
            return new Node[] { KeyWords.TABLE, Nodes.Name(dropAndRecreate.TableToDrop.SchemaName, dropAndRecreate.TableToDrop.Name) };
        }

        protected override Node Create(DropAndRecreateTable dropAndRecreate)
        {
            // The CREATE TABLE statement's owner is a TABLE_OWNER part here, the name that the drop and create formatter puts on a line of its own.
            var create = new CreateTableStatement(ScriptingOptions).Build(dropAndRecreate.TableToCreate);
            // Only the top-level children are checked, which is where CreateTableStatement.Build
            // puts the owner part.
            foreach (var node in create.Children)
            {
                if (node.NonTerminalType == NonTerminalType.OBJECT_OWNER)
                {
                    node.NonTerminalType = NonTerminalType.TABLE_OWNER;
                }
            }
            return create;
        }
    }
}
