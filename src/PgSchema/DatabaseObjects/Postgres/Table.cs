/*
 * Holds a table and its constraint objects as plain data. Table extends Relation with its columns
 * and at most one primary key, plus unique, check and foreign key lists. It also carries partition
 * and inheritance details, storage options, row-level security flags and privileges. Each
 * constraint class takes the oid, name, columns and deferrability fields of the abstract
 * TableConstraint and adds fields for its own kind.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class Table : Relation, ITable
    {
        public bool Unlogged { get; set; }
        /// <summary>
        /// Every list property starts as an empty list, so a table built without filling them still
        /// has non-null collections. PrimaryKey and the string properties start null.
        /// </summary>
        public List<IColumn> Columns { get; set; } = new List<IColumn>();
        public IPrimaryKeyConstraint PrimaryKey { get; set; }
        public List<IUniqueConstraint> UniqueConstraints { get; set; } = new List<IUniqueConstraint>();
        public List<ICheckConstraint> CheckConstraints { get; set; } = new List<ICheckConstraint>();
        public List<IForeignKeyConstraint> ForeignKeys { get; set; } = new List<IForeignKeyConstraint>();
        public List<DatabaseObjectName> ParentTables { get; set; } = new List<DatabaseObjectName>();
        public string PartitionStrategy { get; set; }
        public List<string> PartitionColumns { get; set; } = new List<string>();
        public string PartitionBound { get; set; }
        public List<string> StorageParameters { get; set; } = new List<string>();
        public string ClusteredOnIndex { get; set; }
        public bool RowLevelSecurity { get; set; }
        public bool ForceRowLevelSecurity { get; set; }
        /// <summary>
        /// RowLevelSecurityEnabled and RowLevelSecurityForced are second names over
        /// RowLevelSecurity and ForceRowLevelSecurity, so setting either name changes both.
        /// </summary>
        public bool RowLevelSecurityEnabled { get => RowLevelSecurity; set => RowLevelSecurity = value; }
        public bool RowLevelSecurityForced { get => ForceRowLevelSecurity; set => ForceRowLevelSecurity = value; }
        public bool WithOids { get; set; }
        public char ReplicaIdentity { get; set; }
        public List<ObjectAcl> Privileges { get; set; } = new List<ObjectAcl>();
    }

    public class Column : IColumn
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public int Position { get; set; }
        public string DataType { get; set; }
        public string DataTypeSchema { get; set; }
        public string FullDataType { get; set; }
        public bool IsArray { get; set; }
        public int? MaxLength { get; set; }
        public int? Precision { get; set; }
        public int? Scale { get; set; }
        public string Collation { get; set; }
        public string CollationSchema { get; set; }
        public bool NotNull { get; set; }
        public string Default { get; set; }
        public bool IsSerial { get; set; }
        public string Identity { get; set; }
        public string GeneratedExpression { get; set; }
        public bool IsLocal { get; set; }
        public int InheritanceCount { get; set; }
        public char Storage { get; set; }
        public int StatisticsTarget { get; set; }
        public string Comment { get; set; }
        public List<ObjectAcl> Privileges { get; set; } = new List<ObjectAcl>();
        /// <summary>
        /// Simply reports IsLocal, so a column that is only inherited from a parent counts as not
        /// scriptable.
        /// </summary>
        public bool IsScriptable => IsLocal;
        public bool StorageIsDefaultForType { get; set; }
    }

    /// <summary>What every table constraint has.</summary>
    public abstract class TableConstraint : IConstraint
    {
        /// <summary>
        /// In every constraint kind, Columns starts as an empty list.
        /// </summary>
        public uint Oid { get; set; }
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public List<string> Columns { get; set; } = new List<string>();
        public bool Deferrable { get; set; }
        public bool InitiallyDeferred { get; set; }
    }

    public class PrimaryKeyConstraint : TableConstraint, IPrimaryKeyConstraint
    {
        public List<string> IndexStorageParameters { get; set; } = new List<string>();
        /// <summary>
        /// Reads and writes the inherited Name, so both always hold the same string.
        /// </summary>
        public string ConstraintName { get => Name; set => Name = value; }
    }

    /// <summary>
    /// NullsNotDistinct and IndexTablespace exist only on unique constraints; the primary key
    /// carries index storage parameters instead.
    /// </summary>
    public class UniqueConstraint : TableConstraint, IUniqueConstraint
    {
        public string IndexTablespace { get; set; }
        public bool NullsNotDistinct { get; set; }
    }

    public class CheckConstraint : TableConstraint, ICheckConstraint
    {
        public string Expression { get; set; }
        public bool NoInherit { get; set; }
        public bool Validated { get; set; }
    }

    /// <summary>
    /// The referenced table and columns sit beside the local Columns. OnUpdate, OnDelete and
    /// MatchType are plain strings, and Validated is a separate flag from the deferrable ones.
    /// </summary>
    public class ForeignKeyConstraint : TableConstraint, IForeignKeyConstraint
    {
        public string ReferencedTableName { get; set; }
        public string ReferencedTableSchema { get; set; }
        public List<string> ReferencedColumns { get; set; } = new List<string>();
        public string OnUpdate { get; set; }
        public string OnDelete { get; set; }
        public string MatchType { get; set; }
        public bool Validated { get; set; }
    }
}
