/*
 * Builds CREATE PUBLICATION from a publication object. Tables picks the FOR clause, and Parameters
 * always adds a WITH (publish = ...) list. The owner statement follows the terminator and is built
 * with null scripting options.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Publication
{
    /// <summary>CREATE PUBLICATION with its tables and the operations it publishes, followed by its owner.</summary>
    public class CreatePublicationStatement : Statement<IPublication>
    {
        public override Node Build(IPublication publication)
        {
            var name = Nodes.Name(publication.Name);

            return new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE, "PUBLICATION", name,
                Tables(publication),
                Parameters(publication),
                Nodes.Terminator(),
                Nodes.Owner("PUBLICATION", name, publication.Owner, null));
        }

        private static Node Tables(IPublication publication)
        {
            // FOR ALL TABLES takes precedence, and any table list on the object is then ignored.
            if (publication.AllTables)
            {
                return new Node(NonTerminalType.PUBLICATION_TABLES, KeyWords.FOR, KeyWords.ALL, "TABLES");
            }
            var tables = (publication.Tables ?? new List<DatabaseObjectName>())
                .Select(t => Nodes.Name(t.SchemaName, t.Name))
                .ToList();
            // With no tables and AllTables false, Tables returns null, so no FOR clause is
            // produced.
            if (tables.Count == 0)
            {
                return null;
            }
            return new Node(NonTerminalType.PUBLICATION_TABLES,
                new Node[] { KeyWords.FOR, KeyWords.TABLE }.Concat(Nodes.CommaSeparated(tables)));
        }

        private static Node Parameters(IPublication publication)
        {
            // Operations are appended in a fixed order (insert, update, delete, truncate),
            // whatever the order of the flags. For example, only PublishInsert and PublishDelete
            // gives the string constant 'insert, delete'. With no flag set the list is empty and
            // publish gets an empty string.
            var operations = new List<string>();
            if (publication.PublishInsert)
            {
                operations.Add("insert");
            }
            if (publication.PublishUpdate)
            {
                operations.Add("update");
            }
            if (publication.PublishDelete)
            {
                operations.Add("delete");
            }
            if (publication.PublishTruncate)
            {
                operations.Add("truncate");
            }
            return new Node(NonTerminalType.PUBLICATION_PARAMETERS,
                KeyWords.WITH, "(",
                new Node(NonTerminalType.PARAMETER, "publish", "=", Nodes.StringConstant(string.Join(", ", operations))),
                ")");
        }
    }
}
