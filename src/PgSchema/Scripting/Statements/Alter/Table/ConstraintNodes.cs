using System;
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>The parts that the ALTER TABLE statements about constraints share: the statement, ADD CONSTRAINT and DROP CONSTRAINT.</summary>
    internal static class ConstraintNodes
    {
        /// <summary>ALTER TABLE schema.table action, action, ...; the actions separated by commas.</summary>
        public static Node AlterTable(TableDifference table, IEnumerable<Node> actions)
        {
            // Null actions are filtered out here, so callers may pass a null for a clause they do
            // not want.
            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.ALTER, AlterParts.AlterTable(table, Nodes.CommaSeparated(actions.Where(a => a != null)))));
        }

        /// <summary>ALTER TABLE schema.table DROP CONSTRAINT ..., ADD CONSTRAINT ...: the constraints to drop, then the ones to add; a null list or constraint is left out.</summary>
        public static Node DropAndAdd<T>(TableDifference table, IEnumerable<T> toDrop, IEnumerable<T> toAdd) where T : IConstraint
        {
            // Every drop is written before any add, so a name freed by a drop can be taken by an
            // add in the same statement. Each null list is read as empty.
            return AlterTable(table, (toDrop ?? Enumerable.Empty<T>())
                .Where(c => c != null)
                .Select(c => Drop(c))
                .Concat((toAdd ?? Enumerable.Empty<T>())
                    .Where(c => c != null)
                    .Select(c => Add(c))));
        }

        /// <summary>DROP CONSTRAINT name.</summary>
        public static Node Drop(IConstraint constraint)
        {
            // Only the name is needed, so this works for every kind of constraint.
            return new Node(NonTerminalType.DROP, KeyWords.DROP, KeyWords.CONSTRAINT, Nodes.Name(constraint.Name));
        }

        /// <summary>ADD CONSTRAINT name followed by the constraint's definition.</summary>
        public static Node Add(IConstraint constraint)
        {
            // The definition already begins with CONSTRAINT name, so ADD goes straight before it.
            return new Node(NonTerminalType.CONSTRAINT, KeyWords.ADD, Definition(constraint));
        }

        /// <summary>
        /// The constraint as CREATE TABLE writes it (CONSTRAINT name PRIMARY KEY / UNIQUE / CHECK / FOREIGN KEY ...):
        /// taken from the statement that CreateTableStatement builds for a table that holds only this constraint.
        /// </summary>
        public static Node Definition(IConstraint constraint)
        {
            // The holder table's name never reaches the output, because only the constraint node
            // is taken from the statement built for it.
            var table = new DatabaseObjects.Postgres.Table { Name = "constraint_holder" };
            // Each case puts the constraint where CreateTableStatement looks for that kind, so the
            // holder has exactly one table constraint.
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
                    // A null constraint also lands here, and its type name in the message is then
                    // empty.
                    throw new ArgumentException("Unknown kind of constraint: " + constraint?.GetType().Name, nameof(constraint));
            }

            // Default scripting options are used, so the caller's options have no effect on how
            // the definition is written.
            var definition = AlterParts.Find(new CreateTableStatement(new ScriptingOptions()).Build(table), NonTerminalType.TABLE_CONSTRAINT).FirstOrDefault();
            var last = definition.Children.LastOrDefault();
            // CreateTableStatement may end a constraint with the comma that separates it from the
            // next table item. That comma has to go, or the ADD clause would end with it.
            if (last != null && !last.IsNonTerminal && last.Value == ",")
            {
                definition.Children.Remove(last);
            }
            return definition;
        }
    }
}
