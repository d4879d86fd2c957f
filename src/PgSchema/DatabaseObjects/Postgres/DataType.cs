using System.Collections.Generic;
using Scripting.ParseTree.Utils;

namespace DatabaseObjects.Postgres
{
    /// <summary>
    /// Turns catalog type names and type modifiers into the text a script writes.
    /// </summary>
    public static class DataType
    {
        /// <summary>
        /// Internal pg_catalog names mapped to the names SQL writes. A name not listed is written
        /// as it is.
        /// </summary>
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

        /// <summary>The fields an interval's type modifier limits it to (bits 16 to 30), as SQL writes them.</summary>
        private static readonly Dictionary<int, string> IntervalFields = new Dictionary<int, string>
        {
            { 1 << 2, "YEAR" },
            { 1 << 1, "MONTH" },
            { 1 << 3, "DAY" },
            { 1 << 10, "HOUR" },
            { 1 << 11, "MINUTE" },
            { 1 << 12, "SECOND" },
            { (1 << 2) | (1 << 1), "YEAR TO MONTH" },
            { (1 << 3) | (1 << 10), "DAY TO HOUR" },
            { (1 << 3) | (1 << 10) | (1 << 11), "DAY TO MINUTE" },
            { (1 << 3) | (1 << 10) | (1 << 11) | (1 << 12), "DAY TO SECOND" },
            { (1 << 10) | (1 << 11), "HOUR TO MINUTE" },
            { (1 << 10) | (1 << 11) | (1 << 12), "HOUR TO SECOND" },
            { (1 << 11) | (1 << 12), "MINUTE TO SECOND" },
        };

        /// <summary>The name a script writes for a type that the catalog names internally: int4 is integer, _text is text[].</summary>
        public static string GetDataTypeCommonName(string internalName)
        {
            // Null or empty passes through unchanged.
            if (string.IsNullOrEmpty(internalName))
            {
                return internalName;
            }

            // An array type is named after its element with a leading underscore. The recursion
            // names the element and then adds the brackets, so _int4 is integer[].
            if (internalName.StartsWith('_'))
            {
                return GetDataTypeCommonName(internalName.Substring(1)) + "[]";
            }

            return CommonNames.TryGetValue(internalName, out var commonName) ? commonName : internalName;
        }

        /// <summary>
        /// A type as SQL writes it from its pg_type name, schema and type modifier: varchar 14 is character varying(10), _int4 is integer[];
        /// a type outside pg_catalog is qualified by its schema.
        /// </summary>
        public static string SqlName(string typeName, string typeSchema, int typeModifier)
        {
            // An array carries its element's modifier, so the modifier is applied to the element
            // name and the brackets are added last.
            var isArray = typeName.StartsWith('_');
            var elementName = isArray ? typeName.Substring(1) : typeName;
            var name = IsBuiltIn(typeSchema)
                ? WithModifier(elementName, typeModifier)
                : Qualified(typeSchema, elementName);

            return isArray ? name + "[]" : name;
        }

        /// <summary>A type as SQL writes it from the name a snapshot keeps for it (integer, text[], mytype[]) and its schema: qualified by the schema unless it is pg_catalog.</summary>
        public static string QualifiedCommonName(string commonName, string typeSchema)
        {
            var arraySuffix = string.Empty;
            var baseName = commonName ?? string.Empty;
            // Strip every trailing [] so that text[][] keeps both pairs, and qualify only the base
            // name.
            while (baseName.EndsWith("[]"))
            {
                arraySuffix += "[]";
                baseName = baseName.Substring(0, baseName.Length - 2);
            }

            if (IsBuiltIn(typeSchema))
            {
                // The single-byte "char" must stay quoted, else it would read as character(1).
                return (baseName == "char" ? "\"char\"" : baseName) + arraySuffix;
            }

            return Qualified(typeSchema, baseName) + arraySuffix;
        }

        public static string QualifiedCommonName(IDataTypeName type)
        {
            return QualifiedCommonName(type.Name, type.SchemaName);
        }

        /// <summary>
        /// A pg_catalog type, named internally, as SQL writes it with its type modifier: varchar 14 is character varying(10), numeric 327686 is numeric(5,2),
        /// timestamptz 3 is timestamp(3) with time zone, interval 458751 is interval YEAR TO MONTH. "char" is quoted, else it would read as character(1),
        /// and bpchar without a modifier stays bpchar (character alone would be character(1)).
        /// </summary>
        public static string WithModifier(string internalName, int typeModifier)
        {
            if (internalName == "char")
            {
                return "\"char\"";
            }

            var commonName = GetDataTypeCommonName(internalName);
            // A negative modifier means none was given.
            if (typeModifier < 0)
            {
                return internalName == "bpchar" ? "bpchar" : commonName;
            }

            switch (internalName)
            {
                case "varchar":
                case "bpchar":
                case "bit":
                case "varbit":
                    var maxLength = MaxLength(internalName, typeModifier);
                    return maxLength == null ? commonName : $"{commonName}({maxLength})";
                case "numeric":
                    var precision = Precision(internalName, typeModifier);
                    // Precision and Scale come from the same modifier and are null together, so
                    // Scale is never null here.
                    return precision == null ? commonName : $"{commonName}({precision},{Scale(internalName, typeModifier)})";
                case "time":
                case "timetz":
                case "timestamp":
                case "timestamptz":
                    // The precision goes after the first word, before any "with/without time
                    // zone": time 2 is time(2) without time zone.
                    var space = commonName.IndexOf(' ');
                    return space < 0 ? $"{commonName}({typeModifier})" : $"{commonName.Substring(0, space)}({typeModifier}){commonName.Substring(space)}";
                case "interval":
                    var result = commonName;
                    // Bits 16 to 30 hold the field mask. A mask not in the table adds no field
                    // words.
                    if (IntervalFields.TryGetValue((typeModifier >> 16) & 0x7fff, out var fields))
                    {
                        result += " " + fields;
                    }
                    // The low 16 bits hold the seconds precision.
                    var intervalPrecision = Precision(internalName, typeModifier);
                    return intervalPrecision == null ? result : $"{result}({intervalPrecision})";
                default:
                    return commonName;
            }
        }

        /// <summary>The length a type modifier gives varchar and bpchar (less the 4 bytes of the header) or bit and varbit; null for other types or no modifier.</summary>
        public static int? MaxLength(string internalName, int typeModifier)
        {
            switch (internalName)
            {
                case "varchar":
                case "bpchar":
                    // The varchar and bpchar modifier counts the 4-byte header, so 14 gives 10;
                    // below 4 means no length.
                    return typeModifier >= 4 ? typeModifier - 4 : (int?)null;
                case "bit":
                case "varbit":
                    // The bit and varbit modifier is the length itself.
                    return typeModifier >= 0 ? typeModifier : (int?)null;
                default:
                    return null;
            }
        }

        /// <summary>The precision a type modifier gives numeric (its digits), time, timestamp and interval (the seconds' fractional digits); null for other types or none.</summary>
        public static int? Precision(string internalName, int typeModifier)
        {
            switch (internalName)
            {
                case "numeric":
                    // After 4 is taken off, the high 16 bits hold the precision: 327686 - 4 =
                    // 327682 = (5 << 16) | 2, so the precision is 5.
                    return typeModifier >= 4 ? ((typeModifier - 4) >> 16) & 0xffff : (int?)null;
                case "time":
                case "timetz":
                case "timestamp":
                case "timestamptz":
                    return typeModifier >= 0 ? typeModifier : (int?)null;
                case "interval":
                    // All ones in the low 16 bits means no precision: 458751 has the YEAR TO MONTH
                    // fields but no precision.
                    return typeModifier >= 0 && (typeModifier & 0xffff) != 0xffff ? typeModifier & 0xffff : (int?)null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The scale a type modifier gives numeric: its low 11 bits, signed, since PostgreSQL 15 allows a negative scale; null for other types or no modifier.
        /// </summary>
        public static int? Scale(string internalName, int typeModifier)
        {
            if (internalName != "numeric" || typeModifier < 4)
            {
                return null;
            }

            // Sign-extend the low 11 bits by flipping bit 10 and taking off 1024: 2 gives 2, and
            // 2047 gives -1.
            return (((typeModifier - 4) & 0x7ff) ^ 1024) - 1024;
        }

        private static bool IsBuiltIn(string typeSchema)
        {
            // An empty schema counts as pg_catalog, so such a type stays unqualified.
            return string.IsNullOrEmpty(typeSchema) || typeSchema == "pg_catalog";
        }

        private static string Qualified(string typeSchema, string name)
        {
            return Nodes.QuoteName(typeSchema) + "." + Nodes.QuoteName(name);
        }
    }
}
