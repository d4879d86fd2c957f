using System;
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>The parts that the ALTER TABLE statements about constraints share: the statement, ADD CONSTRAINT and DROP CONSTRAINT.</summary>
    internal static class ConstraintNodes
    {
        /// <summary>ALTER TABLE schema.table action, action, ...; the actions separated by commas.</summary>
        public static Node AlterTable(string schemaName, string tableName, IEnumerable<Node> actions)
        {
            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.ALTER, new Node[]
                    {
                        KeyWords.ALTER,
                        KeyWords.TABLE,
                        new Node(NonTerminalType.TABLE_NAME, Nodes.Name(schemaName, tableName))
                    }
                    .Concat(Nodes.CommaSeparated(actions.Where(a => a != null)))
                    .Concat(new Node[] { Nodes.Terminator() })));
        }

        /// <summary>DROP CONSTRAINT name.</summary>
        public static Node Drop(IConstraint constraint)
        {
            return new Node(NonTerminalType.DROP, KeyWords.DROP, KeyWords.CONSTRAINT, Nodes.Name(constraint.Name));
        }

        /// <summary>ADD CONSTRAINT name followed by the constraint's definition.</summary>
        public static Node Add(IConstraint constraint)
        {
            return new Node(NonTerminalType.CONSTRAINT, KeyWords.ADD, Definition(constraint));
        }

        /// <summary>
        /// The constraint as CREATE TABLE writes it (CONSTRAINT name PRIMARY KEY / UNIQUE / CHECK / FOREIGN KEY ...):
        /// taken from the statement that CreateTableStatement builds for a table that holds only this constraint.
        /// </summary>
        public static Node Definition(IConstraint constraint)
        {
            var table = new DatabaseObjects.Postgres.Table { Name = "constraint_holder" };
            switch (constraint)
            {
                case IPrimaryKeyConstraint primaryKey:
                    table.PrimaryKey = primaryKey;
                    break;
                case IUniqueConstraint unique:
                    table.UniqueConstraints.Add(unique);
                    break;
                case ICheckConstraint check:
                    table.CheckConstraints.Add(check);
                    break;
                case IForeignKeyConstraint foreignKey:
                    table.ForeignKeys.Add(foreignKey);
                    break;
                default:
                    throw new ArgumentException("Unknown kind of constraint: " + constraint?.GetType().Name, nameof(constraint));
            }

            var definition = Find(new CreateTableStatement(new ScriptingOptions()).Build(table), NonTerminalType.TABLE_CONSTRAINT);
            var last = definition.Children.LastOrDefault();
            if (last != null && !last.IsNonTerminal && last.Value == ",")
            {
                definition.Children.Remove(last);
            }
            return definition;
        }

        private static Node Find(Node node, NonTerminalType nodeType)
        {
            if (!node.IsNonTerminal)
            {
                return null;
            }
            if (node.NonTerminalType == nodeType)
            {
                return node;
            }
            return node.Children.Select(c => Find(c, nodeType)).FirstOrDefault(n => n != null);
        }
    }
}
