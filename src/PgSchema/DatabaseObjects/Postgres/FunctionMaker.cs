/*
 * Builds a Function from a pg_proc row whose owner, schema, language and return type arrive
 * already resolved to names, so the only lookup left is argument types, by oid in the supplied
 * dictionary. CreateFunction copies fields, maps the volatility and parallel codes, builds
 * privileges, then arguments, and sets Name last from those arguments. Defaults are attached
 * backwards to the trailing input, inout or variadic arguments that lack one. Errors from argument
 * building are rethrown with the function name and oid attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils;

namespace DatabaseObjects.Postgres
{
    public class FunctionMaker
    {
        public IFunction CreateFunction(Catalogs.V2.PgProc pgFunction,IDictionary<Catalogs.Oid,Catalogs.PgFunctionArgumentType> pgFunctionArgumentTypes)
        {
            var function = new Function
            {
                BaseName = pgFunction.ProName,
                Owner = pgFunction.ProOwner,
                SchemaName = pgFunction.ProNamespace,
                Oid = pgFunction.Oid.Value,
                Language = pgFunction.ProLang,
                ReturnType = pgFunction.ProRetType,
                ReturnTypeSchema = pgFunction.ProRetTypeSchema,
                Definition = pgFunction.ProSrc,
                Strict = pgFunction.ProIsStrict,
                Cost = pgFunction.ProCost,
                Rows = pgFunction.ProRows,
                ReturnsSet = pgFunction.ProRetSet,
                LeakProof = pgFunction.ProLeakProof,
                SecurityDefiner = pgFunction.ProSecDef,
                Window = pgFunction.ProIsWindow,
                ObjectFileName = pgFunction.ProBin ?? string.Empty,
                LinkSymbol = pgFunction.ProSrc ?? string.Empty,
                Procedure = pgFunction.ProKind == 'p',
                ConfigurationParameters = pgFunction.ProConfig?.ToList() ?? new List<string>(),
                Comment = pgFunction.Comment ?? string.Empty
            };

            SetParallel(function, pgFunction);
            SetVolatility(function, pgFunction);

            function.Privileges = FactoryUtils.CreatePrivileges(pgFunction.ProAcl);

            // Wrapping keeps the inner exception and identifies the function whose argument type
            // or default could not be resolved.
            try
            {
                SetArguments(function, pgFunctionArgumentTypes, pgFunction);
            }
            catch(Exception ex)
            {
                throw new Exception($"Problem setting arguments of function {pgFunction.ProName} with oid {pgFunction.Oid}",ex);
            }
            // Name is only correct after SetArguments has run; it combines BaseName with the
            // visible argument declarations.
            function.Name = GetFunctionName(pgFunction.ProName, function.Arguments);

            return function;
        }

        /// <summary>
        /// Output looks like "f(a integer, out b text)": arguments in mode t are dropped, mode i
        /// gets no prefix, and a missing name leaves extra spaces that Trim removes.
        /// </summary>
        private string GetFunctionName(string proName, List<IFunctionArgument> arguments)
        {
            var argumentDeclarations = arguments.Where(a=> a.ArgumentMode != ArgMode.t).Select(a => (((a.ArgumentMode == ArgMode.i) ? string.Empty : a.ArgumentMode.ToString()) + " " + (a.Name??string.Empty) + " " + a.ArgumentType).Trim());
            return proName + "(" + string.Join(", ", argumentDeclarations) + ")";
        }

        private void SetVolatility(Function function, Catalogs.V2.PgProc pgFunction)
        {
            // Codes other than "i" and "s", including null, fall through to volatile_.
            if (pgFunction.ProVolatile == "i")
                function.FunctionVolatility = Volatility.immutable;
            else if (pgFunction.ProVolatile == "s")
                function.FunctionVolatility = Volatility.stable;
            else
                function.FunctionVolatility = Volatility.volatile_;

        }

        private void SetParallel(Function function, Catalogs.V2.PgProc pgFunction)
        {
            // Codes other than "s" and "r", including null, fall through to unsafe_.
            if (pgFunction.ProParallel == "s")
            {
                function.ParallelMode = ParallelOption.safe;
            }
            else if (pgFunction.ProParallel == "r")
            {
                function.ParallelMode = ParallelOption.restricted;
            }
            else function.ParallelMode = ParallelOption.unsafe_;
        }

        private void SetArguments(IFunction function, IDictionary<Catalogs.Oid, Catalogs.PgFunctionArgumentType> pgFunctionArgumentTypes, Catalogs.V2.PgProc pgFunction)
        {
            if (pgFunction.ProAllArgTypes == null)
            {
                // Without ProAllArgTypes, all arguments are treated as input. Type oids are split
                // on single spaces and paired by position with ProArgNames. A null or blank list
                // leaves Arguments null here.
                if (!string.IsNullOrWhiteSpace(pgFunction.ProArgTypes))
                    function.Arguments = pgFunction.ProArgTypes.Split(" ").Select((t, i) =>
                    {
                        // Every type oid must be a key of pgFunctionArgumentTypes, otherwise the
                        // lookup throws. SchemaName is copied as a ready-made name.
                        var pgType = pgFunctionArgumentTypes[new Catalogs.Oid(uint.Parse(t))];

                        return new FunctionArgument()
                        {
                            ArgumentType = DataType.GetDataTypeCommonName(pgType.TypName),
                            ArgumentMode = ArgMode.i,
                            Name = pgFunction.ProArgNames?[i] ?? string.Empty,
                            SchemaName = pgType.TypNamespace,
                            IsArray = pgType.TypArray == Catalogs.Oid.Zero && pgType.TypName.StartsWith('_')
                        };
                    }).ToList<IFunctionArgument>();
            }
            else
                function.Arguments = pgFunction.ProAllArgTypes.Select((t, i) =>
                {
                    // ProAllArgTypes, ProArgModes and ProArgNames are read at the same index, so
                    // they must have matching lengths for every i used.
                    var pgType = pgFunctionArgumentTypes[t];
                    return new FunctionArgument()
                        {
                            ArgumentType = DataType.GetDataTypeCommonName(pgType.TypName),
                            ArgumentMode = (ArgMode) pgFunction.ProArgModes[i],
                            Name = pgFunction.ProArgNames?[i],
                            SchemaName = pgType.TypNamespace,
                            IsArray = pgType.TypArray == Catalogs.Oid.Zero && pgType.TypName.StartsWith('_')
                        };
                }).ToList<IFunctionArgument>();
            if(pgFunction.ProNArgDefaults > 0)
            {
                //pronargdefaults is the number of arguments that have defaults.
                if (pgFunction.ProNArgDefaults == 1)
                {
                    //found that if there is only one then the separation by comma does not work. So for that reason test separately.
                    function.Arguments.FindLast(a => (a.ArgumentMode == ArgMode.i || a.ArgumentMode == ArgMode.b || a.ArgumentMode == ArgMode.v) && string.IsNullOrWhiteSpace(a.Default)).Default = pgFunction.ProArgDefaults.Trim();
                }
                else
                {
                    // Walking from the last default to the first pairs the final default with the
                    // final eligible argument. For instance, defaults "0, 'x'" on p(i), q(o), r(i)
                    // set r to 'x' and p to 0. More defaults than eligible arguments make FindLast
                    // return null, and the assignment throws.
                    var defaults = FactoryUtils.SplitExpressions(pgFunction.ProArgDefaults);
                    for (int i = defaults.Count - 1; i > -1; i--)
                    {
                        function.Arguments.FindLast(a => (a.ArgumentMode == ArgMode.i || a.ArgumentMode == ArgMode.b || a.ArgumentMode == ArgMode.v) && string.IsNullOrWhiteSpace(a.Default)).Default = defaults[i].Trim();
                    }
                }
            }

            // A function with no arguments gets an empty list here rather than null.
            function.Arguments ??= new List<IFunctionArgument>();// returns null not empty when none
        }

    }
}
