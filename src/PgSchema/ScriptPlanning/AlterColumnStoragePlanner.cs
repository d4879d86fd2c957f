/*
 * Produces one statement that changes column storage settings on a table. Plan first collects the
 * column comparisons with a differing Storage property. FindColumnsToAlter then narrows them to
 * columns whose source definition has non-default storage and whose datatype also differs, and
 * turns each one into a name and storage pair. Each step returns early when it yields nothing.
 * Otherwise the pairs go into one storage alter statement for the target-side table.
 */
using Comparison;
using Comparison.Comparers.Cluster;
using DatabaseObjects;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ScriptPlanning
{
    public class AlterColumnStoragePlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison.Comparison<ITable> tableComparison)
        {
            var columnDifferences = FindColumnDifferences(tableComparison);

            if (columnDifferences.Count() == 0)
            {
                return;
            }

            // An empty result here means every storage difference was filtered out, so no
            // statement is produced.
            var alterableColumns = FindColumnsToAlter(columnDifferences, script.Direction);

            if( alterableColumns.Count() == 0)
            {
                return;
            }
            // The statement targets the table as it exists on the side being deployed to.
            var table = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.Y : tableComparison.X;
            var alterColumnStorageStatement = new AlterColumnStorageStatement();

            var scriptStatement = new ScriptStatement(
                alterColumnStorageStatement.Build(
                                        new ColumnsStorageDifference()
                                        {
                                            Name = table.Name,
                                            SchemaName = table.SchemaName,
                                            ColumnsToAlter = alterableColumns
                                        }),
                StatementType.AlterColumnStorage);

            script.AddScriptStatement(scriptStatement, table, tableComparison);
        }

        /// <summary>
        /// A column qualifies only if at least one of its differences is a Storage property with
        /// status Different.
        /// </summary>
        private List<Comparison.Comparison> FindColumnDifferences(Comparison.Comparison<ITable> tableComparison)
        {
            return tableComparison.SubComparisons.Where(s => s.ComparisonObjectType == ComparisonObjectType.Column && s.Differences.Any(d => d.Status == Comparison.DiffStatus.Different && d.DifferenceProperty == DifferenceProperty.Storage)).ToList();
        }

        /// <summary>
        /// The caller must pass only comparisons that carry a Storage difference, because the First
        /// call below throws InvalidOperationException when none exists.
        /// </summary>
        public List<ColumnStorageDifference> FindColumnsToAlter(IEnumerable<Comparison.Comparison> columnDifferences, ScriptingDirection direction)
        {
            // A column is kept only when its source-side storage is not the default for its type
            // and its datatype also differs. A column with a storage difference alone is skipped.
            return columnDifferences.Where(c => !(direction == ScriptingDirection.DeployingToY ? c.XObject as IColumn : c.YObject as IColumn).StorageIsDefaultForType
                                                                    && c.Differences.Any(d => d.Status == Comparison.DiffStatus.Different && d.DifferenceProperty == DifferenceProperty.ColumnDatatype))
                                                            .Select(c =>
                                                            {
                                                                // First takes the earliest Storage difference
                                                                // without re-checking its status, which relies on
                                                                // the filtering done by FindColumnDifferences.
                                                                var storageDifference = c.Differences.First(d => d.DifferenceProperty == DifferenceProperty.Storage);

                                                                // The source-side value is converted to an int and
                                                                // cast to StorageType; for example, a boxed 2 in
                                                                // XValue becomes (StorageType)2 when deploying to Y.
                                                                return  new ColumnStorageDifference()
                                                                        {
                                                                            Name = c.Name,
                                                                            Storage = (StorageType)(direction == ScriptingDirection.DeployingToY ? Convert.ToInt32(storageDifference.XValue) : Convert.ToInt32(storageDifference.YValue))
                                                                        };

                                                            })
                                                            .ToList();
        }

    }
}
