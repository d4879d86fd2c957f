using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>The parts the ALTER TABLE ... ALTER COLUMN statements share: the statement around the clauses, the clauses they have in common, and a column's data type as ALTER COLUMN ... TYPE writes it.</summary>
    internal static class AlterColumnParts
    {
        /// <summary>ALTER TABLE schema.table clause, clause, ...; each clause a node of clauseType, and the nodes after it.</summary>
        public static Node AlterTable(TableDifference table, IEnumerable<IEnumerable<Node>> clauses, NonTerminalType clauseType, params Node[] after)
        {
            // ToList keeps the same node objects, so the commas added below land in the nodes that
            // are passed on. A lazy Select would build new nodes on each pass.
            var clauseNodes = clauses.Select(c => new Node(clauseType, c)).ToList();
            // Every clause except the last gets a trailing comma. With zero or one clause the loop
            // does not run.
            for (var i = 0; i < clauseNodes.Count - 1; i++)
            {
                clauseNodes[i].Children.Add(new Node(","));
            }

            // The after nodes follow the whole ALTER TABLE, so they run once every clause has been
            // applied.
            return new Node(NonTerminalType.STATEMENT, AlterParts.AlterTable(table, clauseNodes).Concat(after));
        }

        /// <summary>ALTER COLUMN name.</summary>
        public static IEnumerable<Node> AlterColumn(string columnName)
        {
            return new Node[] { KeyWords.ALTER, KeyWords.COLUMN, Nodes.Name(columnName) };
        }

        /// <summary>SET DEFAULT expression, or DROP DEFAULT where there is none.</summary>
        public static IEnumerable<Node> Default(string expression)
        {
            // Null and empty are treated alike and both mean DROP DEFAULT.
            return string.IsNullOrEmpty(expression)
                ? new Node[] { KeyWords.DROP, KeyWords.DEFAULT }
                : new Node[] { KeyWords.SET, KeyWords.DEFAULT, expression };
        }

        /// <summary>SET NOT NULL, or DROP NOT NULL where the column is to allow NULL.</summary>
        public static IEnumerable<Node> NotNull(bool notNull)
        {
            return new Node[] { notNull ? KeyWords.SET : KeyWords.DROP, KeyWords.NOT, KeyWords.NULL };
        }

        /// <summary>SELECT setval(sequence, COALESCE(max(column), 0) + 1, false) FROM table; as a node of nodeType: the sequence set past the column's values.</summary>
        public static Node SetvalPastValues(NonTerminalType nodeType, string sequence, string columnName, string tableName)
        {
            // is_called is false, so the next nextval returns this exact value. Where max is 41
            // that is 42. On an empty table max is NULL, COALESCE makes it 0, and the next value
            // is 1.
            return new Node(nodeType, KeyWords.SELECT,
                "setval(" + sequence + ", COALESCE(max(" + Nodes.QuoteName(columnName) + "), 0) + 1, false)",
                KeyWords.FROM, tableName, Nodes.Terminator());
        }

        /// <summary>The column's data type with its modifiers, e.g. character varying(20), fixture.fixture_mood[], never serial.</summary>
        public static string DataType(IColumn column)
        {
            // A pg_catalog type with FullDataType is returned as is, with its modifiers, e.g.
            // character varying(20).
            if (column.DataTypeSchema == "pg_catalog" && !string.IsNullOrEmpty(column.FullDataType))
            {
                return column.FullDataType;
            }
            // A column is an array where IsArray is set or the type name has PostgreSQL's leading
            // underscore.
            var isArray = column.IsArray || (column.DataType ?? string.Empty).StartsWith("_");
            return Nodes.Name(column.DataTypeSchema, isArray ? column.DataType.Substring(1) : column.DataType).Value + (isArray ? "[]" : string.Empty);
        }

        /// <summary>TYPE datatype [COLLATE collation] USING name::datatype, so that the values are cast to the new type.</summary>
        public static IEnumerable<Node> Type(string columnName, string dataType, string collationSchema, string collation)
        {
            // The data type is a raw node, so it must already be quoted and qualified.
            var nodes = new List<Node> { KeyWords.TYPE, new Node(NonTerminalType.COLUMN_DATATYPE, new Node(dataType)) };
            // COLLATE is written only where a collation is given; a null or empty one leaves the
            // clause out.
            if (!string.IsNullOrEmpty(collation))
            {
                nodes.Add(KeyWords.COLLATE);
                nodes.Add(Nodes.Name(collationSchema, collation));
            }
            nodes.Add(KeyWords.USING);
            // The USING cast lets PostgreSQL convert existing values where there is no implicit
            // cast to the new type, which would otherwise make ALTER TYPE fail.
            nodes.Add(new Node(Nodes.QuoteName(columnName) + "::" + dataType));
            return nodes;
        }
    }
}
