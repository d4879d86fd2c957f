using System.Collections.Generic;
using System.Linq;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter
{
    /// <summary>The parts that the ALTER statements share: ALTER kind name, the clauses, then the terminator.</summary>
    internal static class AlterParts
    {
        /// <summary>ALTER kind name clauses;</summary>
        public static IEnumerable<Node> Alter(Node kind, Node name, IEnumerable<Node> clauses)
        {
            // The terminator always comes last, after every clause. No clauses give ALTER kind
            // name ;.
            return new Node[] { KeyWords.ALTER, kind, name }.Concat(clauses).Concat(new[] { Nodes.Terminator() });
        }

        /// <summary>ALTER TABLE schema.table clauses; the table's name a TABLE_NAME node.</summary>
        public static IEnumerable<Node> AlterTable(TableDifference table, IEnumerable<Node> clauses)
        {
            // The name is wrapped in a TABLE_NAME node so formatting rules can pick out the
            // table's name.
            return Alter(KeyWords.TABLE, new Node(NonTerminalType.TABLE_NAME, Nodes.Name(table.SchemaName, table.Name)), clauses);
        }

        /// <summary>SET TABLESPACE tablespace, of a table or materialized view; pg_default where none is given.</summary>
        public static IEnumerable<Node> SetTablespace(string tablespace)
        {
            // A null or empty tablespace moves the object back to pg_default.
            return new Node[] { KeyWords.SET, KeyWords.TABLESPACE, Nodes.Name(string.IsNullOrEmpty(tablespace) ? "pg_default" : tablespace) };
        }

        /// <summary>The nodes of nodeType in the tree, in order, without looking inside them: e.g. the parts taken from a CREATE TABLE statement.</summary>
        public static IEnumerable<Node> Find(Node node, NonTerminalType nodeType)
        {
            // Terminals have no children to search.
            if (!node.IsNonTerminal)
            {
                return Enumerable.Empty<Node>();
            }
            // A match is returned whole, so nodes of the same type nested inside it are not
            // returned as well.
            return node.NonTerminalType == nodeType ? new[] { node } : node.Children.SelectMany(c => Find(c, nodeType));
        }
    }
}
