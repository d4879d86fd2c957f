/*
 * Builds an aggregate from its catalog row. The state function and state type are named directly
 * from the row. The argument types are worked out from the function list: the code finds the state
 * function's signature and drops its first parameter, which holds the state. Type names are turned
 * into their common spellings with DataType.GetDataTypeCommonName.
 */
using System.Collections.Generic;
using System.Linq;
using Catalogs;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes an aggregate from its pg_aggregate row; its argument types are those of its state function after the state.</summary>
    public class AggregateMaker
    {
        /// <summary>
        /// Both dictionaries may be null. In that case ArgumentTypes is null rather than empty. A
        /// null list means the types could not be worked out, while an empty list means the matched
        /// state function takes only the state.
        /// </summary>
        public IAggregate Create(PgAggregate pgAggregate, IDictionary<Oid, Catalogs.V2.PgProc> pgFunctions, IDictionary<Oid, PgFunctionArgumentType> pgFunctionArgumentTypes)
        {
            return new Aggregate
            {
                Name = pgAggregate.AggName,
                SchemaName = pgAggregate.AggSchema,
                Owner = pgAggregate.Owner,
                StateFunction = new DatabaseObjectName { Name = pgAggregate.SFuncName, SchemaName = pgAggregate.SFuncSchema },
                StateType = new DatabaseObjectName { Name = DataType.GetDataTypeCommonName(pgAggregate.STypeName), SchemaName = pgAggregate.STypeSchema },
                ArgumentTypes = GetArgumentTypes(pgAggregate, pgFunctions, pgFunctionArgumentTypes)
            };
        }

        private static List<IDataTypeName> GetArgumentTypes(PgAggregate pgAggregate, IDictionary<Oid, Catalogs.V2.PgProc> pgFunctions, IDictionary<Oid, PgFunctionArgumentType> pgFunctionArgumentTypes)
        {
            if (pgFunctions == null || pgFunctionArgumentTypes == null)
            {
                return null;
            }

            // Candidates are the functions that share the state function's name and schema and
            // whose argument list is not blank. ProArgTypes is a space-separated list of type
            // OIDs, so "100 200" becomes [100, 200]; a token that is not a number makes uint.Parse
            // throw. Signatures that have any type missing from pgFunctionArgumentTypes are
            // dropped, so the dictionary lookups below never miss.
            var candidates = pgFunctions.Values
                .Where(f => f.ProName == pgAggregate.SFuncName && f.ProNamespace == pgAggregate.SFuncSchema && !string.IsNullOrWhiteSpace(f.ProArgTypes))
                .Select(f => f.ProArgTypes.Split(' ').Select(t => new Oid(uint.Parse(t))).ToList())
                .Where(types => types.All(pgFunctionArgumentTypes.ContainsKey))
                .ToList();
            // Overloads are told apart by their first parameter: the candidate whose first type
            // matches the aggregate's state type by name and schema wins. If none matches, a lone
            // candidate is taken anyway; with zero or several unmatched candidates the result is
            // null. Blank lists were filtered out, so types[0] always exists.
            var stateFunctionTypes = candidates.FirstOrDefault(types => pgFunctionArgumentTypes[types[0]].TypName == pgAggregate.STypeName && pgFunctionArgumentTypes[types[0]].TypNamespace == pgAggregate.STypeSchema)
                ?? (candidates.Count == 1 ? candidates[0] : null);

            // Skipping the first type removes the state parameter: for [100, 200] only 200
            // remains, and it becomes a common name plus schema. A null signature passes through
            // as null.
            return stateFunctionTypes?
                .Skip(1)
                .Select(t => (IDataTypeName)new DatabaseObjectName
                {
                    Name = DataType.GetDataTypeCommonName(pgFunctionArgumentTypes[t].TypName),
                    SchemaName = pgFunctionArgumentTypes[t].TypNamespace
                })
                .ToList();
        }
    }
}
