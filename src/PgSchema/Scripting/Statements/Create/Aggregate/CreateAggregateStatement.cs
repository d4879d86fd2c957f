/*
 * Scripts CREATE AGGREGATE name (argument types) (SFUNC = ..., STYPE = ...), followed by the owner
 * statement. The argument list is built twice: once as nodes inside the definition, and once as a
 * plain signature string that names the aggregate in the owner statement.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using DatabaseObjects.Postgres;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Create.Aggregate
{
    /// <summary>CREATE AGGREGATE from its state function and state type, then its owner; where the argument types are unknown, the state type is taken as the one argument.</summary>
    public class CreateAggregateStatement : Statement<IAggregate>
    {
        public CreateAggregateStatement(ScriptingOptions scriptingOptions)
        {
            ScriptingOptions = scriptingOptions;
        }

        /// <summary>
        /// Options handed on to Nodes.Owner; only the constructor sets them.
        /// </summary>
        private ScriptingOptions ScriptingOptions { get; set; }

        public override Node Build(IAggregate aggregate)
        {
            // A null argument list falls back to the state type alone, so state type int8 with
            // unknown arguments gives name(int8).
            var argumentTypes = aggregate.ArgumentTypes ?? new List<IDataTypeName> { aggregate.StateType };
            // An empty list gives *, the no-argument form as in count(*). Otherwise each type
            // becomes an ARGUMENT node, with commas between them.
            var arguments = argumentTypes.Count == 0
                ? new List<Node> { "*" }
                : Nodes.CommaSeparated(argumentTypes.Select(t => new Node(NonTerminalType.ARGUMENT, new Node(DataType.QualifiedCommonName(t))))).ToList();
            // Types int4 and text give the name followed by (int4, text), which identifies this
            // overload in the owner statement.
            var signature = new Node(Nodes.Name(aggregate.SchemaName, aggregate.Name).Value + "(" + (argumentTypes.Count == 0 ? "*" : string.Join(", ", argumentTypes.Select(DataType.QualifiedCommonName))) + ")");

            var create = new List<Node> { KeyWords.CREATE, "AGGREGATE", Nodes.Name(aggregate.SchemaName, aggregate.Name), "(" };
            create.AddRange(arguments);
            create.AddRange(new Node[]
            {
                ")",
                "(",
                new Node(NonTerminalType.OPTION, "SFUNC", "=", Nodes.Name(aggregate.StateFunction.SchemaName, aggregate.StateFunction.Name)),
                ",",
                new Node(NonTerminalType.OPTION, "STYPE", "=", new Node(DataType.QualifiedCommonName(aggregate.StateType))),
                ")",
                Nodes.Terminator()
            });

            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.DEFINITION, create),
                Nodes.Owner("AGGREGATE", signature, aggregate.Owner, ScriptingOptions));
        }
    }
}
