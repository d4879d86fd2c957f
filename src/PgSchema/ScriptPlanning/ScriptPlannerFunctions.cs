/*
 * Query helpers that sort a table comparison's column and foreign-key sub-comparisons into groups
 * that planners script differently. Foreign keys are split into those that can be altered in place
 * and those that need to be dropped and recreated. Columns are picked by which property differs.
 * Several lists subtract others with Except, so a column whose type changes from serial to
 * non-serial appears only in the serial list, not in the data-type or nullability lists.
 */
using Comparison;
using Comparison.Comparers.Cluster;
using DatabaseObjects;
using System.Collections.Generic;
using System.Linq;

namespace ScriptPlanning
{
    internal static class ScriptPlannerFunctions
    {
        public static List<Comparison.Comparison> FindAlterableForeignKeys(Comparison<ITable> tableComparison)
        {
            // A foreign key counts as alterable only when every one of its differences is
            // Deferrable or InitiallyDeferred. All returns true on an empty list, so a Different
            // key with no recorded differences also lands here.
            return tableComparison.SubComparisons
                .Where(s => s.ComparisonObjectType == ComparisonObjectType.ForeignKeyConstraint && s.Status() == DiffStatus.Different
                    && s.Differences.All(d => d.DifferenceProperty == DifferenceProperty.Deferrable
                    || d.DifferenceProperty == DifferenceProperty.InitiallyDeferred))
            .ToList();
        }

        public static List<Comparison.Comparison> FindDropCreateForeignKeys(Comparison<ITable> tableComparison)
        {
            var foreignKeys = tableComparison.SubComparisons
                .Where(s => s.ComparisonObjectType == ComparisonObjectType.ForeignKeyConstraint && s.Status() == DiffStatus.Different)
                .ToList();

            var alterableFKs = FindAlterableForeignKeys(tableComparison);

            // Except also collapses duplicates and relies on the equality of Comparison objects to
            // remove the alterable keys.
            return foreignKeys.Except(alterableFKs).ToList();
        }

        public static List<Comparison.Comparison> FindColumnIdentityColDifferences(Comparison<ITable> tableComparison)
        {
            return tableComparison.SubComparisons.Where(s => s.ComparisonObjectType == ComparisonObjectType.Column
                && s.Differences.Any(d => d.Status == DiffStatus.Different && d.DifferenceProperty == DifferenceProperty.IdentityCol))
                .ToList();
        }

        public static List<Comparison.Comparison> FindColumnNullabilityDifferences(Comparison<ITable> tableComparison)
        {
            return tableComparison.SubComparisons.Where(s => s.ComparisonObjectType == ComparisonObjectType.Column
                && s.Differences.Any(d => d.Status == DiffStatus.Different && d.DifferenceProperty == DifferenceProperty.Nullable))
                .Except(FindColumnDataTypeSerialDifferences(tableComparison))
                .ToList();
        }

        /// <summary>
        /// Identity and serial changes are removed here, so a column whose data type and identity
        /// setting both differ is left only in the identity list.
        /// </summary>
        public static List<Comparison.Comparison> FindColumnDataTypeDifferences(Comparison<ITable> tableComparison)
        {
            return tableComparison.SubComparisons.Where(s => s.ComparisonObjectType == ComparisonObjectType.Column
                && s.Differences.Any(d => d.Status == DiffStatus.Different && d.DifferenceProperty == DifferenceProperty.ColumnDatatype))
                .Except(FindColumnIdentityColDifferences(tableComparison))
                .Except(FindColumnDataTypeSerialDifferences(tableComparison))
                .ToList();
        }


        public static List<Comparison.Comparison> FindColumnDataTypePrecisionDifferences(Comparison<ITable> tableComparison)
        {
            return tableComparison.SubComparisons.Where(s => s.ComparisonObjectType == ComparisonObjectType.Column
                && s.Differences.Any(d => d.Status == DiffStatus.Different && d.DifferenceProperty == DifferenceProperty.Precision))
                .ToList();
        }

        internal static List<Comparison.Comparison> FindColumnDataTypeSerialDifferences(Comparison<ITable> tableComparison)
        {
            return tableComparison.SubComparisons.Where(
                                                s => s.ComparisonObjectType == ComparisonObjectType.Column
                                                && s.Differences.Any(d => d.Status == DiffStatus.Different
                                                && d.DifferenceProperty == DifferenceProperty.ColumnDatatype))
                    .Where(d => (d.XObject as IColumn).IsSerial && !(d.YObject as IColumn).IsSerial)
                    .ToList();
        }
    }
}
