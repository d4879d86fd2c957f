/*
 * Kinds of sub-object a comparison can be tagged with; Unknown comes first, so it is the enum's
 * default value.
 */
namespace Comparison.Comparers.Cluster
{
    public enum ComparisonObjectType
    {
        Unknown,
        AclItem,
        CheckConstraint,
        Column,
        ColumnName,
        EnumLabel,
        ForeignKeyConstraint,
        FunctionArgument,
        ParentTable,
        PartitionedTableOptions,
        PrimaryKeyConstraint,
        UniqueConstraint
    }
}
