using System;
using System.Collections.Generic;
using System.Linq;
using Utils;
using DatabaseObjects;

namespace DatabaseObjects.Postgres
{
    /// <summary>
    /// Builds an Index from the pg_class row of an index, using PgCatalog dictionaries to find its
    /// pg_index row, access method, table and schema. It then fills the columns from the index key
    /// list, replacing each zero attribute number with the next expression from IndExpr.
    /// </summary>
    public class IndexFactory
    {
        public static IIndex CreateIndex(Catalogs.PgCatalog pgCatalog, Catalogs.PgClass pgClass)
        {
            var pgIndex = pgCatalog.PgIndexes[pgClass.Oid];
            // If the relation's access method oid is not in PgAccessMethods, the method is assumed
            // to be "btree".
            var accessMethod = pgCatalog.PgAccessMethods.ContainsKey(pgClass.RelAm) ? pgCatalog.PgAccessMethods[pgClass.RelAm].AmName : "btree";
            var table = pgCatalog.PgClasses[pgIndex.IndRelId];
            var schema = pgCatalog.PgNamespaces[pgClass.RelNamespace].NspName;
            var index = new Index
            {
                Name = pgClass.RelName,
                Oid = pgClass.Oid.Value,
                SchemaName = schema,
                IsUnique = pgIndex.IndIsUnique,
                IsPrimary = pgIndex.IndIsPrimary,
                IsImmediate = pgIndex.IndImmediate,
                IsExclusion = pgIndex.IndIsExclusion,
                AccessMethod = accessMethod,
                TableName = table.RelName,
                Predicate = pgIndex.IndPred ?? string.Empty,
                Comment = pgClass.Comment ?? string.Empty
            };

            BuildColumns(pgCatalog, table, pgIndex, index);

            return index;
        }

        private static void BuildColumns(Catalogs.PgCatalog pgCatalog, Catalogs.PgClass tableIndexIsOn, Catalogs.PgIndex pgIndex, Index index)
        {
            // IndKey is a space-separated list of attribute numbers; null gives no columns, and
            // IncludedColumns is not set here.
            var attributesNums = pgIndex.IndKey?.Split(" ") ?? new string[]{};
            var expressions = FactoryUtils.SplitExpressions(pgIndex.IndExpr);
            var pgColumns = pgCatalog.PgAttributes[tableIndexIsOn.Oid];
            index.Columns = new List<IColumnName>();
            for (int i = 0; i < attributesNums.Count(); i++)
            {
                int attributeNum = int.Parse(attributesNums[i]);
                // Expressions are consumed in order. With IndKey "2 0 0" and two expressions, the
                // columns are attribute 2, then expression 1, then expression 2.
                if (attributeNum == 0)//if attribute number is 0 then the attribute is a expression from IndExpr
                {
                    if (expressions.Count > 0)
                    {
                        index.Columns.Add(new ColumnName() { IsExpression = true, Expression = expressions[0], Name = expressions[0] });
                        expressions.RemoveAt(0);
                    }
                    else
                    {
                        throw new Exception("No matching expression found for index " + index.Name + " with oid " + index.Oid + "\n" + pgIndex.IndExpr);
                    }
                }
                else//match by attribute number with column attribute number
                {
                    // First throws when the table has no column with this attribute number.
                    var pgColumn = pgColumns.First(a => a.AttNum == attributeNum);
                    index.Columns.Add(new ColumnName() { Name = pgColumn.AttName });
                }
            }
        }
        
	}
}
