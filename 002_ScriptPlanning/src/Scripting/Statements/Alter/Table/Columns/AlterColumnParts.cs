using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>The parts the ALTER TABLE ... ALTER COLUMN statements share: the statement around the clauses, and a column's data type as ALTER COLUMN ... TYPE writes it.</summary>
    internal static class AlterColumnParts
    {
        /// <summary>ALTER TABLE schema.table clause, clause, ...; each clause a node of clauseType.</summary>
        public static Node AlterTable(string schemaName, string tableName, IEnumerable<IEnumerable<Node>> clauses, NonTerminalType clauseType, params Node[] after)
        {
            var clauseNodes = clauses.Select(c => new Node(clauseType, c)).ToList();
            for (var i = 0; i < clauseNodes.Count - 1; i++)
            {
                clauseNodes[i].Children.Add(new Node(","));
            }

            var children = new List<Node> { KeyWords.ALTER, KeyWords.TABLE, new Node(NonTerminalType.TABLE_NAME, Nodes.Name(schemaName, tableName)) };
            children.AddRange(clauseNodes);
            children.Add(Nodes.Terminator());
            children.AddRange(after);
            return new Node(NonTerminalType.STATEMENT, children);
        }

        /// <summary>ALTER COLUMN name.</summary>
        public static IEnumerable<Node> AlterColumn(string columnName)
        {
            return new Node[] { KeyWords.ALTER, KeyWords.COLUMN, Nodes.Name(columnName) };
        }

        /// <summary>The column's data type with its modifiers, e.g. character varying(20), fixture.fixture_mood[], never serial.</summary>
        public static string DataType(IColumn column)
        {
            if (column.DataTypeSchema == "pg_catalog" && !string.IsNullOrEmpty(column.FullDataType))
            {
                return column.FullDataType;
            }
            var isArray = column.IsArray || (column.DataType ?? string.Empty).StartsWith("_");
            return Nodes.Name(column.DataTypeSchema, isArray ? column.DataType.Substring(1) : column.DataType).Value + (isArray ? "[]" : string.Empty);
        }

        /// <summary>TYPE datatype [COLLATE collation] USING name::datatype, so that the values are cast to the new type.</summary>
        public static IEnumerable<Node> Type(string columnName, string dataType, string collationSchema, string collation)
        {
            var nodes = new List<Node> { KeyWords.TYPE, new Node(NonTerminalType.COLUMN_DATATYPE, new Node(dataType)) };
            if (!string.IsNullOrEmpty(collation))
            {
                nodes.Add(KeyWords.COLLATE);
                nodes.Add(Nodes.Name(collationSchema, collation));
            }
            nodes.Add(KeyWords.USING);
            nodes.Add(new Node(Nodes.QuoteName(columnName) + "::" + dataType));
            return nodes;
        }
    }
}
