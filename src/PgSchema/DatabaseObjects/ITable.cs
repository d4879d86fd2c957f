using System.Collections.Generic;

namespace DatabaseObjects
{
    /// <summary>An ordinary or partitioned table: its columns, constraints, parents and partitioning.</summary>
    public interface ITable : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        string Tablespace { get; set; }
        string Comment { get; set; }
        bool Unlogged { get; set; }
        List<IColumn> Columns { get; set; }
        IPrimaryKeyConstraint PrimaryKey { get; set; }
        List<IUniqueConstraint> UniqueConstraints { get; set; }
        List<ICheckConstraint> CheckConstraints { get; set; }
        List<IForeignKeyConstraint> ForeignKeys { get; set; }
        /// <summary>
        /// Inheritance parents of the table, or the partitioned table that a partition belongs to.
        /// </summary>
        List<DatabaseObjectName> ParentTables { get; set; }
        /// <summary>
        /// PartitionStrategy and PartitionColumns describe a partitioned table; PartitionBound
        /// describes a partition of one.
        /// </summary>
        string PartitionStrategy { get; set; }
        List<string> PartitionColumns { get; set; }
        string PartitionBound { get; set; }
        List<string> StorageParameters { get; set; }
        string ClusteredOnIndex { get; set; }
        bool RowLevelSecurity { get; set; }
        bool ForceRowLevelSecurity { get; set; }
        /// <summary>The same as RowLevelSecurity: ENABLE ROW LEVEL SECURITY is on.</summary>
        bool RowLevelSecurityEnabled { get; set; }
        /// <summary>The same as ForceRowLevelSecurity: FORCE ROW LEVEL SECURITY is on.</summary>
        bool RowLevelSecurityForced { get; set; }
        /// <summary>WITH OIDS: always false from PostgreSQL 12 on, which has no OID columns.</summary>
        bool WithOids { get; set; }
        /// <summary>
        /// The catalog's one-letter replica identity code.
        /// </summary>
        char ReplicaIdentity { get; set; }
        List<ObjectAcl> Privileges { get; set; }
    }

    /// <summary>
    /// A column of a table. Position is its attribute number.
    /// </summary>
    public interface IColumn : INameable
    {
        int Position { get; set; }
        string DataType { get; set; }
        string DataTypeSchema { get; set; }
        string FullDataType { get; set; }
        bool IsArray { get; set; }
        /// <summary>
        /// MaxLength, Precision and Scale are null where the type modifier sets none.
        /// </summary>
        int? MaxLength { get; set; }
        int? Precision { get; set; }
        int? Scale { get; set; }
        string Collation { get; set; }
        string CollationSchema { get; set; }
        bool NotNull { get; set; }
        string Default { get; set; }
        bool IsSerial { get; set; }
        string Identity { get; set; }
        string GeneratedExpression { get; set; }
        bool IsLocal { get; set; }
        /// <summary>
        /// IsLocal and InheritanceCount together tell whether the column is declared here,
        /// inherited from parents, or both.
        /// </summary>
        int InheritanceCount { get; set; }
        /// <summary>
        /// The catalog's one-letter storage code.
        /// </summary>
        char Storage { get; set; }
        int StatisticsTarget { get; set; }
        string Comment { get; set; }
        List<ObjectAcl> Privileges { get; set; }
        /// <summary>Whether the column is the table's own (not inherited), so that ALTER TABLE ... ADD COLUMN scripts it.</summary>
        bool IsScriptable { get; }
        /// <summary>Whether Storage is the default storage of the column's data type (false where not known).</summary>
        bool StorageIsDefaultForType { get; set; }
    }

    /// <summary>
    /// What all table constraints share. Columns are given by name, not by attribute number.
    /// </summary>
    public interface IConstraint : INameable
    {
        uint Oid { get; set; }
        List<string> Columns { get; set; }
        bool Deferrable { get; set; }
        bool InitiallyDeferred { get; set; }
    }

    /// <summary>
    /// The primary key. IndexStorageParameters are the WITH options of its index.
    /// </summary>
    public interface IPrimaryKeyConstraint : IConstraint
    {
        List<string> IndexStorageParameters { get; set; }
        /// <summary>The same as Name: the name of the primary key constraint.</summary>
        string ConstraintName { get; set; }
    }

    public interface IUniqueConstraint : IConstraint
    {
        string IndexTablespace { get; set; }
        /// <summary>
        /// The NULLS NOT DISTINCT clause, under which nulls collide as if they were equal values.
        /// </summary>
        bool NullsNotDistinct { get; set; }
    }

    /// <summary>
    /// NoInherit keeps the check off child tables. Validated is false for a NOT VALID constraint.
    /// </summary>
    public interface ICheckConstraint : IConstraint
    {
        string Expression { get; set; }
        bool NoInherit { get; set; }
        bool Validated { get; set; }
    }

    /// <summary>
    /// A foreign key to ReferencedTableSchema.ReferencedTableName. ReferencedColumns pair up with
    /// Columns.
    /// </summary>
    public interface IForeignKeyConstraint : IConstraint
    {
        string ReferencedTableName { get; set; }
        string ReferencedTableSchema { get; set; }
        List<string> ReferencedColumns { get; set; }
        string OnUpdate { get; set; }
        string OnDelete { get; set; }
        string MatchType { get; set; }
        bool Validated { get; set; }
    }
}
