/*
 * Builds CREATE STATISTICS with an optional list of statistic kinds, the column list and the
 * source table, followed by an owner statement. The parameterless constructor passes null options.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Create.Statistics
{
    /// <summary>CREATE STATISTICS name (kinds) ON columns FROM table, and its owner.</summary>
    public class CreateStatisticsStatement : Statement<IStatistics>
    {
        private readonly ScriptingOptions scriptingOptions;

        public CreateStatisticsStatement()
            : this(null)
        {
        }

        public CreateStatisticsStatement(ScriptingOptions scriptingOptions)
        {
            this.scriptingOptions = scriptingOptions;
        }

        public override Node Build(IStatistics statistics)
        {
            var name = Nodes.Name(statistics.SchemaName, statistics.Name);
            // A null or empty kinds list leaves out the parenthesised kinds clause entirely
            // instead of writing an empty ().
            var kinds = statistics.Kinds ?? new List<string>();

            return new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE,
                "STATISTICS",
                name,
                kinds.Count == 0 ? null : new Node(NonTerminalType.STATISTICS_KIND,
                    new Node[] { "(" }.Concat(Nodes.CommaSeparated(kinds.Select(k => new Node(k)))).Concat(new Node[] { ")" })),
                new Node(NonTerminalType.STATISTICS_COLUMNS,
                    new Node[] { KeyWords.ON }.Concat(Nodes.CommaSeparated((statistics.Columns ?? new List<string>()).Select(c => Nodes.Name(c))))),
                new Node(NonTerminalType.STATISTICS_TABLE, KeyWords.FROM, Nodes.Name(statistics.TableSchemaName, statistics.TableName)),
                Nodes.Terminator(),
                Nodes.Owner("STATISTICS", name, statistics.Owner, scriptingOptions));
        }
    }
}
