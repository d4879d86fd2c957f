/*
 * Contracts for a function and its arguments. A single IFunction covers both functions and
 * procedures, which the Procedure flag tells apart. It carries the language, return type and
 * schema, definition, volatility, parallel mode, cost and row estimates, behaviour flags, object
 * file and link symbol, settings and privileges.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface IFunction : INameable
    {
        string Owner { get; set; }
        string BaseName { get; set; }
        string Comment { get; set; }
        uint Oid { get; set; }
        string Language { get; set; }
        string ReturnType { get; set; }
        string ReturnTypeSchema { get; set; }
        string Definition { get; set; }
        Volatility FunctionVolatility { get; set; }
        bool Strict { get; set; }
        List<IFunctionArgument> Arguments { get; set; }
        bool LeakProof { get; set; }
        bool ReturnsSet { get; set; }
        bool SecurityDefiner { get; set; }
        bool Window { get; set; }
        bool Procedure { get; set; }
        ParallelOption ParallelMode { get; set; }
        float Cost { get; set; }
        float Rows { get; set; }
        string ObjectFileName { get; set; }
        string LinkSymbol { get; set; }
        List<string> ConfigurationParameters { get; set; }
        List<ObjectAcl> Privileges { get; set; }
    }

    public interface IFunctionArgument : INameable
    {
        string ArgumentType { get; set; }
        uint Oid { get; set; }
        string Comment { get; set; }
        /// <summary>
        /// ArgMode's values are the mode letters themselves, so a mode character such as 'o' casts
        /// directly to ArgMode.o.
        /// </summary>
        ArgMode ArgumentMode { get; set; }
        string Default { get; set; }
        bool IsArray { get; set; }
    }
}
