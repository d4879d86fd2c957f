using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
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

        private ScriptingOptions ScriptingOptions { get; set; }

        public override Node Build(IAggregate aggregate)
        {
            var argumentTypes = aggregate.ArgumentTypes ?? new List<IDataTypeName> { aggregate.StateType };
            var arguments = argumentTypes.Count == 0
                ? new List<Node> { "*" }
                : Nodes.CommaSeparated(argumentTypes.Select(t => new Node(NonTerminalType.ARGUMENT, new Node(TypeName(t))))).ToList();
            var signature = new Node(Nodes.Name(aggregate.SchemaName, aggregate.Name).Value + "(" + (argumentTypes.Count == 0 ? "*" : string.Join(", ", argumentTypes.Select(TypeName))) + ")");

            var create = new List<Node> { KeyWords.CREATE, "AGGREGATE", Nodes.Name(aggregate.SchemaName, aggregate.Name), "(" };
            create.AddRange(arguments);
            create.AddRange(new Node[]
            {
                ")",
                "(",
                new Node(NonTerminalType.OPTION, "SFUNC", "=", Nodes.Name(aggregate.StateFunction.SchemaName, aggregate.StateFunction.Name)),
                ",",
                new Node(NonTerminalType.OPTION, "STYPE", "=", new Node(TypeName(aggregate.StateType))),
                ")",
                Nodes.Terminator()
            });

            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.DEFINITION, create),
                Nodes.Owner("AGGREGATE", signature, aggregate.Owner, ScriptingOptions));
        }

        /// <summary>A type as a script writes it: qualified by its schema unless it is in pg_catalog.</summary>
        private static string TypeName(IDataTypeName type)
        {
            var arraySuffix = string.Empty;
            var baseName = type.Name ?? string.Empty;
            while (baseName.EndsWith("[]"))
            {
                arraySuffix += "[]";
                baseName = baseName.Substring(0, baseName.Length - 2);
            }

            if (string.IsNullOrEmpty(type.SchemaName) || type.SchemaName == "pg_catalog")
            {
                return (baseName == "char" ? "\"char\"" : baseName) + arraySuffix;
            }

            return Nodes.QuoteName(type.SchemaName) + "." + Nodes.QuoteName(baseName) + arraySuffix;
        }
    }
}
