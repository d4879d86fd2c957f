/*
 * Builds an operator from one pg_operator row. Three small helpers turn each referenced function,
 * type and operator into a name-plus-schema object, and the hash and merge flags are copied as
 * they are.
 */
using Catalogs;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes an operator from its pg_operator row.</summary>
    public class OperatorMaker
    {
        /// <summary>
        /// Each helper treats a null or empty name as not set and returns null; for example, an
        /// operator with no commutator gets a null Commutator.
        /// </summary>
        public IOperator Create(PgOperator pgOperator)
        {
            return new Operator
            {
                Name = pgOperator.OprName,
                SchemaName = pgOperator.OprNamespace,
                Owner = pgOperator.OprOwner,
                Function = FunctionName(pgOperator.OprCode, pgOperator.OprCodeNspName),
                LeftType = TypeName(pgOperator.OprLeft, pgOperator.OprLeftNspName),
                RightType = TypeName(pgOperator.OprRight, pgOperator.OprRightNspName),
                Commutator = OperatorName(pgOperator.OprCom, pgOperator.OprComNspName),
                Negator = OperatorName(pgOperator.OprNegate, pgOperator.OprNegateNspName),
                Restrict = FunctionName(pgOperator.OprRest, pgOperator.OprRestNspName),
                Join = FunctionName(pgOperator.OprJoin, pgOperator.OprJoinNspName),
                Hashes = pgOperator.OprCanHash,
                Merges = pgOperator.OprCanMerge
            };
        }

        private static IFunctionName FunctionName(string name, string schemaName)
        {
            return string.IsNullOrEmpty(name) ? null : new DatabaseObjectName { Name = name, SchemaName = schemaName };
        }

        /// <summary>
        /// Type names are passed through DataType.GetDataTypeCommonName before they are stored; the
        /// schema is kept as given.
        /// </summary>
        private static IDataTypeName TypeName(string name, string schemaName)
        {
            return string.IsNullOrEmpty(name) ? null : new DatabaseObjectName { Name = DataType.GetDataTypeCommonName(name), SchemaName = schemaName };
        }

        /// <summary>
        /// Builds the same DatabaseObjectName as the other two helpers, returned here as an
        /// IOperatorName.
        /// </summary>
        private static IOperatorName OperatorName(string name, string schemaName)
        {
            return string.IsNullOrEmpty(name) ? null : new DatabaseObjectName { Name = name, SchemaName = schemaName };
        }
    }
}
