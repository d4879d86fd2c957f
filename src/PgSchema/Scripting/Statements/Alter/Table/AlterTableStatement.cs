using System.Collections.Generic;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE name clauses; of one table's difference: the subclasses give the clauses.</summary>
    public abstract class AlterTableStatement<T> : Statement<T> where T : TableDifference
    {
        /// <summary>
        /// Subclasses that need a different statement override Build and fall back to this one.
        /// </summary>
        public override Node Build(T difference)
        {
            return new Node(NonTerminalType.STATEMENT, AlterParts.AlterTable(difference, Clauses(difference)));
        }

        /// <summary>The clauses that follow the table's name.</summary>
        protected abstract IEnumerable<Node> Clauses(T difference);
    }
}
