/*
 * Builds the script for an operator: CREATE OPERATOR with a parenthesised, comma-separated option
 * list, then an owner change. Options are first collected with null for each absent one and
 * filtered. Commas are then attached so only the options that are present get separated. The owner
 * statement names the operator by its symbol plus left and right types, with NONE for a missing
 * side, because that is how an operator is identified.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using DatabaseObjects.Postgres;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Operator
{
    /// <summary>CREATE OPERATOR with its function, argument types, commutator, negator, estimators and hash/merge support, then its owner.</summary>
    public class CreateOperatorStatement : Statement<IOperator>
    {
        public override Node Build(IOperator op)
        {
            // FUNCTION is always present. LEFTARG, RIGHTARG, COMMUTATOR, NEGATOR, RESTRICT and
            // JOIN appear only when not null, and HASHES and MERGES only when their flag is set.
            // Commutator and negator take the OPERATOR(schema.symbol) form.
            var options = new List<Node>
            {
                new Node(NonTerminalType.OPERATOR_FUNCTION, "FUNCTION", "=", FunctionName(op.Function)),
                op.LeftType == null ? null : new Node(NonTerminalType.OPERATOR_LEFTARG, "LEFTARG", "=", new Node(DataType.QualifiedCommonName(op.LeftType))),
                op.RightType == null ? null : new Node(NonTerminalType.OPERATOR_RIGHTARG, "RIGHTARG", "=", new Node(DataType.QualifiedCommonName(op.RightType))),
                op.Commutator == null ? null : new Node(NonTerminalType.OPERATOR_COMMUTATOR, "COMMUTATOR", "=", new Node("OPERATOR(" + OperatorName(op.Commutator) + ")")),
                op.Negator == null ? null : new Node(NonTerminalType.OPERATOR_NEGATOR, "NEGATOR", "=", new Node("OPERATOR(" + OperatorName(op.Negator) + ")")),
                op.Restrict == null ? null : new Node(NonTerminalType.OPERATOR_RESTRICT, "RESTRICT", "=", FunctionName(op.Restrict)),
                op.Join == null ? null : new Node(NonTerminalType.OPERATOR_JOIN, "JOIN", "=", FunctionName(op.Join)),
                op.Hashes ? new Node(NonTerminalType.OPERATOR_HASHES, new Node("HASHES")) : null,
                op.Merges ? new Node(NonTerminalType.OPERATOR_MERGES, new Node("MERGES")) : null
            }.Where(o => o != null).ToList();

            var create = new List<Node> { KeyWords.CREATE, "OPERATOR", new Node(OperatorName(op)), "(" };
            for (var i = 0; i < options.Count; i++)
            {
                // The comma goes into the option's own children rather than between nodes: with
                // three options the first two get a trailing comma and the last none. FUNCTION is
                // always kept, so the list is never empty.
                if (i < options.Count - 1)
                {
                    options[i].Children.Add(",");
                }
                create.Add(options[i]);
            }
            create.Add(")");
            create.Add(Nodes.Terminator());

            // An operator ~ in schema s with only a right type gives the quoted schema, a dot, ~,
            // then (NONE, and the right type's qualified name).
            var signature = new Node(OperatorName(op) + " (" + (op.LeftType == null ? "NONE" : DataType.QualifiedCommonName(op.LeftType)) + ", " + (op.RightType == null ? "NONE" : DataType.QualifiedCommonName(op.RightType)) + ")");

            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.DEFINITION, create),
                Nodes.Owner("OPERATOR", signature, op.Owner, null));
        }

        /// <summary>An operator's name: its symbol, qualified by its schema.</summary>
        private static string OperatorName(INameable op)
        {
            // Only the schema is quoted; the symbol is written as is, since operator symbols are
            // not identifiers.
            return string.IsNullOrEmpty(op.SchemaName) ? op.Name : Nodes.QuoteName(op.SchemaName) + "." + op.Name;
        }

        private static Node FunctionName(IFunctionName function)
        {
            return Nodes.Name(function.SchemaName, function.Name);
        }
    }
}
