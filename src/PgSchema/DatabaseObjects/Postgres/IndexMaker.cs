/*
 * Builds an Index from a pre-joined index row, plus per-index attribute lists and operator classes
 * keyed by oid. BuildColumns walks the index key positions once. It splits them into key columns
 * and included columns, resolves expressions and negative system attributes, and records the
 * operator class when it is not the default. Per-position data from IndKey and IndClass is matched
 * by index i.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils;

namespace DatabaseObjects.Postgres
{
    public class IndexMaker
    {
        public static IIndex CreateIndex(Catalogs.V2.PgClassIndex pgClassIndex,
            IDictionary<Catalogs.Oid, List<Catalogs.V2.PgClassIndexAttribute>> indexAttributes, 
            IDictionary<Catalogs.Oid, Catalogs.PgOpClass> oprClasses)
        {

            var index = new Index
            {
                Name = pgClassIndex.IndexName,
                Oid = pgClassIndex.Oid.Value,
                SchemaName = pgClassIndex.SchemaName,
                IsUnique = pgClassIndex.IndIsUnique,
                IsImmediate = pgClassIndex.IndImmediate,
                IsExclusion = pgClassIndex.IndIsExclusion,
                AccessMethod = pgClassIndex.AccessMethodName,
                TableName = pgClassIndex.TableName,
                TableSpace = pgClassIndex.TableSpace,
                Predicate = pgClassIndex.IndPred ?? string.Empty,
                Comment = pgClassIndex.Comment ?? string.Empty
            };

            BuildColumns(pgClassIndex, index, indexAttributes, oprClasses);

            return index;
        }

        private static void BuildColumns(Catalogs.V2.PgClassIndex pgClassIndex, Index index,
            IDictionary<Catalogs.Oid, List<Catalogs.V2.PgClassIndexAttribute>> pgIndexAttributes,
            IDictionary<Catalogs.Oid, Catalogs.PgOpClass> oprClasses)
        {
            var attributesNums = pgClassIndex.IndKey?.Split(" ") ?? new string[]{};
            var oprClassOids = pgClassIndex.IndClass?.Split(" ") ?? new string[]{};
            var expressions = FactoryUtils.SplitExpressions(pgClassIndex.IndExpr);
            // An index with no attribute entry gets an empty list, so any positive attribute
            // number then fails in First.
            var pgColumns = pgIndexAttributes.ContainsKey(pgClassIndex.Oid) ? pgIndexAttributes[pgClassIndex.Oid] : new List<Catalogs.V2.PgClassIndexAttribute>();
            index.Columns = new List<IColumnName>();
            index.IncludedColumns = new List<IColumnName>();
            for (int i = 0; i < attributesNums.Count(); i++)
            {
                // The first IndnKeyAtts positions are key columns, and the rest are included
                // columns. With IndKey "1 3 4" and IndnKeyAtts 2, attributes 1 and 3 become keys
                // and 4 is included.
                var columnCollection = i < pgClassIndex.IndnKeyAtts ? index.Columns:index.IncludedColumns;
                int attributeNum = int.Parse(attributesNums[i]);
                // The next unused expression from IndExpr fills each zero position; running out
                // throws with the raw expression text.
                if (attributeNum == 0)//if attribute number is 0 then the attribute is a expression from IndExpr
                {
                    if (expressions.Count > 0)
                    {
                        columnCollection.Add(new ColumnName() { IsExpression = true, Expression = expressions[0], Name = expressions[0] });
                        expressions.RemoveAt(0);
                    }
                    else
                    {
                        throw new Exception("No matching expression found for index " + index.Name + " with oid " + index.Oid + "\n" + pgClassIndex.IndExpr);
                    }
                }
                else if(attributeNum < 0)//oid
                {
                    columnCollection.Add(new ColumnName() { Name = "oid" });
                }
                else//match by attribute number with column attribute number
                {
                    var pgColumn = pgColumns.First(a => a.AttNum == attributeNum);
                    columnCollection.Add(new ColumnName() { Name = pgColumn.AttName });
                    // IndClass holds one operator class oid per position; only plain columns look
                    // theirs up, and unknown oids are ignored.
                    if (oprClassOids.Count() > i)
                    {
                        var oprClassOid = new Catalogs.Oid(uint.Parse(oprClassOids[i]));
                        if (oprClasses.ContainsKey(oprClassOid))
                        {
                            var pgOperClass = oprClasses[oprClassOid];
                            // Last is the column just added. A default operator class is stored as
                            // an empty string, so only a non-default class is named.
                            columnCollection.Last().OperatorClassName = pgOperClass.OpcDefault ? string.Empty : pgOperClass.OpcName;
                        }
                    }
                }
            }
        }
	}
}
