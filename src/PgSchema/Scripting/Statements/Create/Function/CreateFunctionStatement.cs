/*
 * Builds the script for a routine. Procedures are handed whole to CreateProcedureStatement.
 * Anything else becomes CREATE FUNCTION with arguments, return type, language, attributes, SET
 * clauses and body, followed by owner, comment and privileges. Build computes the argument list
 * and the signature once. The signature is the name plus the types that identify the function, and
 * the owner, comment and privilege parts all use it so an overloaded name is unambiguous.
 * Argument, ConfigurationParameter, Body, Signature and Privileges are internal static so other
 * statements in the assembly can reuse them.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DatabaseObjects;
using DatabaseObjects.Postgres;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Procedure;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Create.Function
{
    /// <summary>CREATE FUNCTION, then its owner, comment and privileges; a procedure is left to CreateProcedureStatement.</summary>
    public class CreateFunctionStatement : Statement<IFunction>
    {
        /// <summary>
        /// Settings whose values are lists; ConfigurationParameter writes their value as raw text
        /// instead of one string constant, so a value like public, pg_temp keeps its separate
        /// items.
        /// </summary>
        private static readonly HashSet<string> ListSettings = new HashSet<string>
        {
            "search_path", "temp_tablespaces", "session_preload_libraries", "shared_preload_libraries", "local_preload_libraries"
        };

        public CreateFunctionStatement(ScriptingOptions scriptingOptions)
        {
            ScriptingOptions = scriptingOptions;
        }

        /// <summary>
        /// Only set by the constructor; passed on to the procedure statement and to Nodes.Owner.
        /// </summary>
        private ScriptingOptions ScriptingOptions { get; set; }

        public override Node Build(IFunction function)
        {
            // A procedure is built entirely by CreateProcedureStatement with the same options;
            // nothing below runs for it.
            if (function.Procedure)
            {
                return new CreateProcedureStatement(ScriptingOptions).Build(function);
            }

            // A null argument list is treated as empty, giving an empty parameter list in both the
            // CREATE and the signature.
            var arguments = function.Arguments ?? new List<IFunctionArgument>();
            var signature = Signature(function, arguments);

            return new Node(NonTerminalType.STATEMENT,
                Create(function, arguments),
                Nodes.Owner("FUNCTION", signature, function.Owner, ScriptingOptions, NonTerminalType.FUNCTION_OWNER),
                Nodes.Comment("FUNCTION", signature, function.Comment),
                Privileges(function, "FUNCTION", signature));
        }

        private Node Create(IFunction function, List<IFunctionArgument> arguments)
        {
            var children = new List<Node>
            {
                KeyWords.CREATE,
                KeyWords.FUNCTION,
                new Node(NonTerminalType.FUNCTION_NAME, Nodes.Name(function.SchemaName, function.BaseName)),
                "("
            };
            // Arguments with mode t are the columns of RETURNS TABLE, so they are left out of the
            // parameter list and written by Returns instead.
            children.AddRange(Nodes.CommaSeparated(arguments.Where(a => a.ArgumentMode != ArgMode.t).Select(Argument)));
            children.Add(")");
            children.Add(Returns(function, arguments));
            children.Add(new Node(NonTerminalType.FUNCTION_LANGUAGE, KeyWords.LANGUAGE, Nodes.Name(function.Language)));

            // The attribute order after LANGUAGE is fixed: WINDOW, volatility, STRICT, SECURITY
            // DEFINER, LEAKPROOF, PARALLEL, COST, then ROWS.
            if (function.Window)
            {
                children.Add("WINDOW");
            }
            // Volatility and PARALLEL are always written, falling back to VOLATILE and UNSAFE for
            // values their helpers do not name.
            children.Add(new Node(NonTerminalType.FUNCTION_VOLATILITY, Volatility(function.FunctionVolatility)));
            if (function.Strict)
            {
                children.Add("STRICT");
            }
            if (function.SecurityDefiner)
            {
                children.Add("SECURITY DEFINER");
            }
            if (function.LeakProof)
            {
                children.Add("LEAKPROOF");
            }
            children.Add(new Node(NonTerminalType.FUNCTION_PARALLEL, "PARALLEL", Parallel(function.ParallelMode)));
            // Cost and Rows are formatted with the invariant culture so the digits never depend on
            // the machine's locale.
            children.Add(new Node(NonTerminalType.FUNCTION_COST, "COST", function.Cost.ToString(CultureInfo.InvariantCulture)));
            // ROWS is only written for set-returning functions with a positive estimate; zero or a
            // negative value leaves the clause out.
            if (function.ReturnsSet && function.Rows > 0)
            {
                children.Add(new Node(NonTerminalType.FUNCTION_ROWS, "ROWS", function.Rows.ToString(CultureInfo.InvariantCulture)));
            }

            // Each stored name=value setting becomes its own SET clause placed before AS; a null
            // list adds none.
            children.AddRange((function.ConfigurationParameters ?? new List<string>()).Select(ConfigurationParameter));
            children.Add(KeyWords.AS);
            // Body yields one node, or three for a C function, all placed between AS and the
            // terminator.
            children.AddRange(Body(function));
            children.Add(Nodes.Terminator());

            return new Node(NonTerminalType.CREATE_FUNCTION, children);
        }

        internal static Node Argument(IFunctionArgument argument)
        {
            // Produces [mode] [name] type [DEFAULT expression]; an unnamed argument gets only its
            // mode and type, and Mode writes no keyword for modes it does not list.
            return new Node(NonTerminalType.ARGUMENT,
                Mode(argument.ArgumentMode),
                string.IsNullOrEmpty(argument.Name) ? null : Nodes.Name(argument.Name),
                new Node(DataType.QualifiedCommonName(argument.ArgumentType, argument.SchemaName)),
                string.IsNullOrEmpty(argument.Default) ? null : new Node(NonTerminalType.DEFAULT, KeyWords.DEFAULT, new Node(argument.Default)));
        }

        private static Node Mode(ArgMode mode)
        {
            // o, b and v map to OUT, INOUT and VARIADIC; any other mode returns null, so no
            // keyword is written.
            switch (mode)
            {
                case ArgMode.o:
                    return "OUT";
                case ArgMode.b:
                    return "INOUT";
                case ArgMode.v:
                    return "VARIADIC";
                default:
                    return null;
            }
        }

        private static Node Returns(IFunction function, List<IFunctionArgument> arguments)
        {
            // When any argument has mode t the function is written as RETURNS TABLE (name type,
            // ...), and ReturnsSet and ReturnType are not consulted.
            var tableColumns = arguments.Where(a => a.ArgumentMode == ArgMode.t).ToList();
            if (tableColumns.Count > 0)
            {
                var columns = tableColumns.Select(a => new Node(NonTerminalType.ARGUMENT, Nodes.Name(a.Name), new Node(DataType.QualifiedCommonName(a.ArgumentType, a.SchemaName))));
                return new Node(NonTerminalType.RETURNS, new Node[] { KeyWords.RETURNS, KeyWords.TABLE, "(" }.Concat(Nodes.CommaSeparated(columns)).Concat(new Node[] { ")" }));
            }

            // Otherwise SETOF is added for set-returning functions, and the return type is turned
            // into its common name and qualified with its schema.
            return new Node(NonTerminalType.RETURNS,
                KeyWords.RETURNS,
                function.ReturnsSet ? (Node)"SETOF" : null,
                new Node(DataType.QualifiedCommonName(DataType.GetDataTypeCommonName(function.ReturnType), function.ReturnTypeSchema)));
        }

        private static string Volatility(Volatility volatility)
        {
            // immutable and stable are named; any other value comes out as VOLATILE.
            switch (volatility)
            {
                case DatabaseObjects.Volatility.immutable:
                    return "IMMUTABLE";
                case DatabaseObjects.Volatility.stable:
                    return "STABLE";
                default:
                    return "VOLATILE";
            }
        }

        private static string Parallel(ParallelOption parallelOption)
        {
            // safe and restricted are named; any other value is written as UNSAFE.
            switch (parallelOption)
            {
                case ParallelOption.safe:
                    return "SAFE";
                case ParallelOption.restricted:
                    return "RESTRICTED";
                default:
                    return "UNSAFE";
            }
        }

        internal static Node ConfigurationParameter(string setting)
        {
            // The text is split at the first '='. For "search_path=public, pg_temp" the name is
            // search_path and the value is written raw because it is a list setting. For
            // "work_mem=64MB" the value becomes a string constant. Text with no '=' becomes the
            // name with an empty value.
            var equals = setting.IndexOf('=');
            var name = equals < 0 ? setting : setting.Substring(0, equals);
            var value = equals < 0 ? string.Empty : setting.Substring(equals + 1);

            // The list check lowercases the name, so Search_Path is treated like search_path.
            return new Node(NonTerminalType.FUNCTION_CONFIGURATION_PARAMETER,
                KeyWords.SET,
                Nodes.Name(name),
                "=",
                ListSettings.Contains(name.ToLowerInvariant()) ? new Node(value) : Nodes.StringConstant(value));
        }

        internal static IEnumerable<Node> Body(IFunction function)
        {
            // C functions are written as the object file and link symbol, two string constants
            // separated by a comma.
            if (function.Language == "c")
            {
                yield return Nodes.StringConstant(function.ObjectFileName);
                yield return ",";
                yield return Nodes.StringConstant(function.LinkSymbol);
                yield break;
            }

            // Internal functions give their definition as a single string constant.
            if (function.Language == "internal")
            {
                yield return Nodes.StringConstant(function.Definition);
                yield break;
            }

            // A null definition becomes empty so Contains can run, and it yields an empty
            // dollar-quoted body.
            var definition = function.Definition ?? string.Empty;
            var tag = "$body$";
            // The tag must not occur in the body or the quote would end early. $body$ is tried
            // first, then $body1$, $body2$ and so on. A body containing both $body$ and $body1$
            // ends the loop at i = 3 with $body2$.
            for (var i = 1; definition.Contains(tag); i++)
            {
                tag = "$body" + i + "$";
            }
            yield return new Node(NonTerminalType.BODY, new Node(tag + definition + tag));
        }

        /// <summary>The name and argument types that ALTER, COMMENT ON and GRANT name the routine by.</summary>
        internal static Node Signature(IFunction function, List<IFunctionArgument> arguments)
        {
            // OUT arguments and RETURNS TABLE columns are skipped, VARIADIC is kept as a prefix,
            // and names and defaults are dropped. For f(a int, OUT b text, VARIADIC c int[]) the
            // list holds the first type, then VARIADIC and the third type, joined by comma and
            // space.
            var types = arguments
                .Where(a => a.ArgumentMode != ArgMode.o && a.ArgumentMode != ArgMode.t)
                .Select(a => (a.ArgumentMode == ArgMode.v ? "VARIADIC " : string.Empty) + DataType.QualifiedCommonName(a.ArgumentType, a.SchemaName));
            // Uses the text of the name node so schema qualification and quoting match the CREATE.
            return new Node(Nodes.Name(function.SchemaName, function.BaseName).Value + "(" + string.Join(", ", types) + ")");
        }

        internal static Node Privileges(IFunction function, string kind, Node signature)
        {
            var grants = Nodes.Privileges(kind, signature, function.Privileges, NonTerminalType.FUNCTION_PRIVILEGES, NonTerminalType.FUNCTION_PRIVILEGE);
            // Under the same condition as CreateDomainStatement.RevokeFromPublic, a null or empty
            // list or any empty grantee, the grants are returned alone with no revoke.
            if (function.Privileges == null || function.Privileges.Count == 0 || function.Privileges.Any(p => string.IsNullOrEmpty(p.Grantee)))
            {
                return grants;
            }

            // The REVOKE ALL ... FROM PUBLIC must come before the grants so it does not undo them.
            var revoke = new Node(NonTerminalType.FUNCTION_PRIVILEGE, KeyWords.REVOKE, KeyWords.ALL, KeyWords.ON, kind, signature, KeyWords.FROM, KeyWords.PUBLIC, Nodes.Terminator());
            // The ?. guard treats a null grants node as having no children, leaving only the
            // revoke.
            return new Node(NonTerminalType.FUNCTION_PRIVILEGES, new[] { revoke }.Concat(grants?.Children ?? new List<Node>()));
        }
    }
}
