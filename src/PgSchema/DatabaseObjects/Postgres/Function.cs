/*
 * Holds one database function or procedure as plain settable properties, filled in by
 * FunctionFactory or FunctionMaker from catalog rows. No values are checked or computed here. Name
 * holds the base name followed by the argument list, while BaseName holds the bare name.
 */
using System.Collections.Generic;
using Catalogs;
namespace DatabaseObjects.Postgres
{
    public class Function : IFunction
    {
        public string Name { get; set; }
        public string Owner { get; set; }
        public string BaseName { get; set; }
        public string SchemaName { get; set; }
        public string Comment { get; set; }
        public uint Oid { get; set; }
        public string Language { get; set; }
        public string ReturnType { get; set; }
        public string ReturnTypeSchema { get; set; }
        public string Definition { get; set; }
        public Volatility FunctionVolatility { get; set; }
        public bool Strict { get; set; }
        /// <summary>
        /// Both builders end SetArguments by replacing null with an empty list, so code reading a
        /// built Function can enumerate this without a null check.
        /// </summary>
        public List<IFunctionArgument> Arguments { get; set; }
        public bool LeakProof { get; set; }
        public bool ReturnsSet { get; set; }
        public bool SecurityDefiner { get; set; }
        public bool Window { get; set; }
        public bool Procedure { get; set; }
        public ParallelOption ParallelMode { get; set; }
        public float Cost { get; set; }
        public float Rows { get; set; }
        public string ObjectFileName { get; set; }
        /// <summary>
        /// Both builders fill this from ProSrc, the same source as Definition, with null turned
        /// into an empty string.
        /// </summary>
        public string LinkSymbol { get; set; }
        public List<string> ConfigurationParameters { get; set; }
        public List<ObjectAcl> Privileges { get; set; }
    }
}
