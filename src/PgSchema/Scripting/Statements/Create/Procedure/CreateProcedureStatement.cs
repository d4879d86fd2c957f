/*
 * Scripts a procedure as CREATE PROCEDURE followed by owner, comment and privilege statements. It
 * takes the argument, configuration, body, signature and privilege pieces from
 * CreateFunctionStatement, so procedures and functions render those parts the same way. The
 * signature is built once and shared by the owner, comment and privilege statements, which all
 * need the same identifying text.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Function;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Create.Procedure
{
    /// <summary>CREATE PROCEDURE, then its owner, comment and privileges.</summary>
    public class CreateProcedureStatement : Statement<IFunction>
    {
        public CreateProcedureStatement(ScriptingOptions scriptingOptions)
        {
            ScriptingOptions = scriptingOptions;
        }

        private ScriptingOptions ScriptingOptions { get; set; }

        public override Node Build(IFunction procedure)
        {
            // A null argument list is treated as empty, so the statement still gets an empty pair
            // of parentheses and the signature is built from no arguments.
            var arguments = procedure.Arguments ?? new List<IFunctionArgument>();
            var signature = CreateFunctionStatement.Signature(procedure, arguments);

            var children = new List<Node>
            {
                KeyWords.CREATE,
                KeyWords.PROCEDURE,
                new Node(NonTerminalType.FUNCTION_NAME, Nodes.Name(procedure.SchemaName, procedure.BaseName)),
                "("
            };
            children.AddRange(Nodes.CommaSeparated(arguments.Select(CreateFunctionStatement.Argument)));
            children.Add(")");
            children.Add(new Node(NonTerminalType.FUNCTION_LANGUAGE, KeyWords.LANGUAGE, Nodes.Name(procedure.Language)));
            if (procedure.SecurityDefiner)
            {
                children.Add("SECURITY DEFINER");
            }
            // Each configuration parameter string becomes its own clause, in list order; a null
            // list adds none.
            children.AddRange((procedure.ConfigurationParameters ?? new List<string>()).Select(CreateFunctionStatement.ConfigurationParameter));
            children.Add(KeyWords.AS);
            children.AddRange(CreateFunctionStatement.Body(procedure));
            children.Add(Nodes.Terminator());

            // The CREATE part is wrapped in its own CREATE_FUNCTION node, which keeps it apart
            // from the owner, comment and privilege nodes that follow.
            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.CREATE_FUNCTION, children),
                Nodes.Owner("PROCEDURE", signature, procedure.Owner, ScriptingOptions, NonTerminalType.FUNCTION_OWNER),
                Nodes.Comment("PROCEDURE", signature, procedure.Comment),
                CreateFunctionStatement.Privileges(procedure, "PROCEDURE", signature));
        }
    }
}
