/*
 * Builds one ALTER statement that changes the maximum length of every column in a table comparison
 * whose max length differs while its data type does not. Plan selects the matching column
 * sub-comparisons with FindColumnDifferences and turns them into length changes with
 * FindColumnsToAlter. It then picks the table on the side being changed and adds a single
 * AlterColumnDataTypeMaxLengthStatement covering all those columns to the plan. The script
 * direction picks the source of new values: X when deploying to Y, otherwise Y.
 */
using Comparison;
using Comparison.Comparers.Cluster;
using DatabaseObjects;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;
using System.Collections.Generic;
using System.Linq;

namespace ScriptPlanning
{
    public class AlterColumnDataTypeMaxLengthPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            List<Comparison.Comparison> columnDifferences = FindColumnDifferences(tableComparison);

            // With no qualifying column the method returns before building anything, so the plan
            // gets no statement for this table.
            if (columnDifferences.Count() == 0)
            {
                return;
            }

            List<ColumnDataTypeMaxLengthDifference> columnsToAlterDataTypeMaxLength = FindColumnsToAlter(
                columnDifferences, script.Direction);

            // The statement is addressed to the table being changed, which is Y when deploying to
            // Y and X in the other direction.
            ITable targetTable = script.Direction == ScriptingDirection.DeployingToY ?
                tableComparison.Y : tableComparison.X;

            ScriptStatement scriptStatement = new ScriptStatement(new AlterColumnDataTypeMaxLengthStatement().Build(
                new ColumnsDataTypeMaxLengthDifference()
                {
                    Name = targetTable.Name,
                    SchemaName = targetTable.SchemaName,
                    ColumnsToAlterDataTypeMaxLength = columnsToAlterDataTypeMaxLength
                }), StatementType.AlterColumnDatatype);

            // Add the script statement to the plan.
            script.AddScriptStatement(scriptStatement, targetTable, tableComparison, null);
        }

        private List<Comparison.Comparison> FindColumnDifferences(Comparison<ITable> tableComparison)
        {
            // A column qualifies only if it has a Different MaxLength entry and no Different
            // ColumnDatatype entry, so a column whose type changes too is left out of this
            // statement.
            return tableComparison.SubComparisons.Where(s =>
                s.ComparisonObjectType == ComparisonObjectType.Column
                    && s.Differences.Any(d => d.Status == DiffStatus.Different
                            && d.DifferenceProperty == DifferenceProperty.MaxLength)
                    && !s.Differences.Any(d => d.Status == DiffStatus.Different
                            && d.DifferenceProperty == DifferenceProperty.ColumnDatatype)).ToList();
        }

        /// <summary>
        /// Returns a list of <see cref="ColumnDataTypeMaxLengthDifference"/> from a list of column comparisons.
        /// </summary>
        public List<ColumnDataTypeMaxLengthDifference> 
            FindColumnsToAlter(IEnumerable<Comparison.Comparison> columnDifferences, ScriptingDirection direction)
        {
            return columnDifferences.Select(c =>
            {
                // For columns passed in by Plan, the filter guarantees a MaxLength difference
                // exists. Any other column given to this public method without one makes First
                // throw InvalidOperationException.
                IDifference maxLengthDifference = c.Differences.First(d => d.DifferenceProperty == DifferenceProperty.MaxLength);

                // The data type and its schema come from the source-side column, so the statement
                // can restate the type with the new length. The values are unboxed as long, so a
                // boxed int would throw InvalidCastException.
                return new ColumnDataTypeMaxLengthDifference()
                {
                    Name = c.Name,
                    DataType = direction == ScriptingDirection.DeployingToY ?
                        (c.XObject as IColumn).DataType : (c.YObject as IColumn).DataType,
                    DataTypeSchema = direction == ScriptingDirection.DeployingToY ?
                        (c.XObject as IColumn).DataTypeSchema : (c.YObject as IColumn).DataTypeSchema,
                    NewMaxLength = direction == ScriptingDirection.DeployingToY ?
                        (long)maxLengthDifference.XValue : (long)maxLengthDifference.YValue
                };
            }).ToList();   
        }
    }
}
