using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public static class DataType
    {
        private static readonly Dictionary<string, string> CommonNames = new Dictionary<string, string>
        {
            { "int2", "smallint" },
            { "int4", "integer" },
            { "int8", "bigint" },
            { "float4", "real" },
            { "float8", "double precision" },
            { "bool", "boolean" },
            { "bpchar", "character" },
            { "varchar", "character varying" },
            { "varbit", "bit varying" },
            { "timestamptz", "timestamp with time zone" },
            { "timestamp", "timestamp without time zone" },
            { "timetz", "time with time zone" },
            { "time", "time without time zone" },
            { "decimal", "numeric" },
        };

        /// <summary>The name a script writes for a type that the catalog names internally: int4 is integer, _text is text[].</summary>
        public static string GetDataTypeCommonName(string internalName)
        {
            if (string.IsNullOrEmpty(internalName))
            {
                return internalName;
            }

            if (internalName.StartsWith('_'))
            {
                return GetDataTypeCommonName(internalName.Substring(1)) + "[]";
            }

            return CommonNames.TryGetValue(internalName, out var commonName) ? commonName : internalName;
        }
    }
}
