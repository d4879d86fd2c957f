/*
 * Defines the closed set of script statement kinds as shared static instances, each with an
 * integer value and a display name. The values run without gaps from 0 to 98, with AnyStatement at
 * -1 apart from them. Four computed flags classify an instance by checking membership in fixed
 * lists of these instances. Code that sorts or routes statements can therefore ask whether a kind
 * drops something, creates a trigger, or drops a function or trigger, without comparing values.
 */
using System.Collections.Generic;
using Utils;

namespace ScriptPlanning
{
    /// <summary>
    /// Each kind is one static readonly instance, so comparing against a field such as DropTable
    /// compares against that shared object.
    /// </summary>
    public class StatementType : Enumeration<StatementType>
    {
        /// <summary>
        /// The -1 value and empty display name keep this kind outside the 0–98 run. It is in none
        /// of the flag lists, so all four flags are false for it.
        /// </summary>
        public static readonly StatementType AnyStatement = new StatementType(-1, "");
        /// <summary>
        /// Values 0 to 5 cover database-level kinds: renaming, tablespace, owner, options and
        /// configuration changes, then creation.
        /// </summary>
        public static readonly StatementType AlterDatabaseName = new StatementType(0, "Alter Database Name");
        public static readonly StatementType AlterDatabaseTablespace = new StatementType(1, "Alter Database Tablespace");
        public static readonly StatementType AlterDatabaseOwner = new StatementType(2, "Alter Database Owner");
        public static readonly StatementType AlterDatabaseOptions = new StatementType(3, "Alter Database Options");
        public static readonly StatementType AlterDatabaseConfiguration = new StatementType(4, "Alter Database Configuration");
        public static readonly StatementType CreateDatabase = new StatementType(5, "Create Database");
        /// <summary>
        /// CreateTable is 6 and DropTable is 7. Only DropTable counts as a drop statement below.
        /// </summary>
        public static readonly StatementType CreateTable = new StatementType(6, "Create Table");
        public static readonly StatementType DropTable = new StatementType(7, "Drop Table");
        public static readonly StatementType AddColumn = new StatementType(8, "Add Column");
        /// <summary>
        /// BeginTransaction (9) and CommitTransaction (10) name no schema object and appear in none
        /// of the flag lists.
        /// </summary>
        public static readonly StatementType BeginTransaction = new StatementType(9, "Begin Transaction");
        public static readonly StatementType CommitTransaction = new StatementType(10, "Commit Transaction");
        public static readonly StatementType DropColumn = new StatementType(11, "Drop Column");
        public static readonly StatementType CreateView = new StatementType(12, "Create View");
        /// <summary>
        /// CreateTrigger is the only member of IsTriggerCreateOrAlter, because no alter-trigger
        /// kind is defined here.
        /// </summary>
        public static readonly StatementType CreateTrigger = new StatementType(13, "Create Trigger");
        /// <summary>
        /// CreateFunction (14) and CreateOrReplaceFunction (36) are separate kinds with separate
        /// values.
        /// </summary>
        public static readonly StatementType CreateFunction = new StatementType(14, "Create Function");
        public static readonly StatementType CreateRole = new StatementType(15, "Create Role");
        public static readonly StatementType CreateIndex = new StatementType(16, "Create Index");
        public static readonly StatementType CreateSchema = new StatementType(17, "Create Schema");
        public static readonly StatementType CreateCompositeType = new StatementType(18, "Create Composite Type");
        public static readonly StatementType CreateDomain = new StatementType(19, "Create Domain");
        public static readonly StatementType CreateExtension = new StatementType(20, "Create Extension");
        public static readonly StatementType CreateMaterializedView = new StatementType(21, "Create Materialized View");
        public static readonly StatementType AlterTableOids = new StatementType(22, "Alter Table Oids");
        public static readonly StatementType AlterTableTablespace = new StatementType(23, "Alter Table Tablespace");
        /// <summary>
        /// ObjectComment is a single kind for comments on any object type.
        /// </summary>
        public static readonly StatementType ObjectComment = new StatementType(24, "Comment on Object");
        public static readonly StatementType AlterTableOwner = new StatementType(25, "Alter Table Owner");
        public static readonly StatementType AlterTableClusteredOnIndex = new StatementType(26, "Alter Table Clustered On");
        public static readonly StatementType AlterColumnDatatype = new StatementType(27, "Alter Column Datatype");
        public static readonly StatementType AlterColumnDefault = new StatementType(28, "Alter Column Default");
        /// <summary>
        /// The display name reads "Alter Column NOT NULL" although the field is named for
        /// nullability.
        /// </summary>
        public static readonly StatementType AlterColumnNullability = new StatementType(29, "Alter Column NOT NULL");
        public static readonly StatementType AlterColumnStatistics = new StatementType(30, "Alter Column Statistics");
        public static readonly StatementType AlterColumnStorage = new StatementType(31, "Alter Column Storage");
        public static readonly StatementType AlterTableInherit = new StatementType(32, "Alter Table INHERIT");
        public static readonly StatementType AlterTableNoInherit = new StatementType(33, "Alter Table NO INHERIT");
        public static readonly StatementType AlterTableRowLevelSecurityEnabled = new StatementType(34, "Alter Table RLS Enabled");
        public static readonly StatementType AlterTableRowLevelSecurityForced = new StatementType(35, "Alter Table RLS Forced");
        /// <summary>
        /// This is distinct from DropCreateFunction (74), which is not flagged as a drop.
        /// </summary>
        public static readonly StatementType CreateOrReplaceFunction = new StatementType(36, "Create or Replace Function");
        /// <summary>
        /// DropFunction is in both IsDropStatement and IsFunctionDrop.
        /// </summary>
        public static readonly StatementType DropFunction = new StatementType(37, "Drop Function");
        /// <summary>
        /// Values 38 to 58 are creation kinds for further catalog object types, from access methods
        /// through foreign tables.
        /// </summary>
        public static readonly StatementType CreateAccessMethod = new StatementType(38, "Create Access Method");
        public static readonly StatementType CreateCast = new StatementType(39, "Create Cast");
        public static readonly StatementType CreateConversion = new StatementType(40, "Create Conversion");
        public static readonly StatementType CreateForeignDataWrapper = new StatementType(41, "Create Foreign Data Wrapper");
        public static readonly StatementType CreateOperatorFamily = new StatementType(42, "Create Operator Family");
        public static readonly StatementType CreateTablespace = new StatementType(43, "Create Tablespace");
        public static readonly StatementType CreateServer = new StatementType(44, "Create Server");
        public static readonly StatementType CreateTextSearchParser = new StatementType(45, "Create Text Search Parser");
        public static readonly StatementType CreateTextSearchTemplate = new StatementType(46, "Create Text Search Template");
        public static readonly StatementType CreateTextSearchConfiguration = new StatementType(47, "Create Text Search Configuration");
        public static readonly StatementType CreateTextSearchDictionary = new StatementType(48, "Create Text Search Dictionary");
        public static readonly StatementType CreateUserMapping = new StatementType(49, "Create User Mapping");
        public static readonly StatementType CreatePublication = new StatementType(50, "Create Publication");
        public static readonly StatementType CreateSubscription = new StatementType(51, "Create Subscription");
        public static readonly StatementType CreateStatistics = new StatementType(52, "Create Statistics");
        public static readonly StatementType CreatePolicy = new StatementType(53, "Create Policy");
        public static readonly StatementType CreateEnum = new StatementType(54, "Create Enum");
        public static readonly StatementType CreateCollation = new StatementType(55, "Create Collation");
        public static readonly StatementType CreateSequence = new StatementType(56, "Create Sequence");
        public static readonly StatementType CreateOperator = new StatementType(57, "Create Operator");
        public static readonly StatementType CreateForeignTable = new StatementType(58, "Create Foriegn Table");
        /// <summary>
        /// Values 59 to 62 cover materialized view drop, refresh, owner and tablespace changes.
        /// Only the drop is flagged.
        /// </summary>
        public static readonly StatementType DropMaterializedView = new StatementType(59, "Drop Materialized View");
        public static readonly StatementType RefreshMaterializedView = new StatementType(60, "Refresh Materialized View");
        public static readonly StatementType AlterMaterializedViewOwner = new StatementType(61, "Alter Materialized View Owner");
        public static readonly StatementType AlterMaterializedViewTablespace = new StatementType(62, "Alter Materialized View Tablespace");
        public static readonly StatementType DropEnum = new StatementType(63, "Drop Enum");
        public static readonly StatementType AlterEnum = new StatementType(64, "Alter Enum");
        /// <summary>
        /// DropTrigger is in both IsDropStatement and IsTriggerDrop.
        /// </summary>
        public static readonly StatementType DropTrigger = new StatementType(65, "Drop Trigger");
        public static readonly StatementType DropType = new StatementType(66, "Drop Type");
        public static readonly StatementType DropSequence = new StatementType(67, "Drop Sequence");
        public static readonly StatementType CreateOrReplaceView = new StatementType(68, "Create or Replace View");
        public static readonly StatementType DropView = new StatementType(69, "Drop View");
        /// <summary>
        /// Constraint kinds are split by add, alter and drop and by constraint type. Only the three
        /// drop kinds (80, 81, 82) count as drops.
        /// </summary>
        public static readonly StatementType AddUniqueConstraint = new StatementType(70, "Add Unique Constraint");
        public static readonly StatementType AddForeignKeyConstraint = new StatementType(71, "Add Foreign Key Constraint");
        
        public static readonly StatementType CreateEventTrigger = new StatementType(72, "Create Event Trigger");
        /// <summary>
        /// The Drop &amp; Create kinds (73, 74, 75 and 90) are not in the IsDropStatement list, so
        /// that flag is false for them.
        /// </summary>
        public static readonly StatementType DropCreateView = new StatementType(73, "Drop & Create View");
        public static readonly StatementType DropCreateFunction = new StatementType(74, "Drop & Create Function");
        public static readonly StatementType DropCreateEnum = new StatementType(75, "Drop & Create Enum");
        public static readonly StatementType AlterForeignKeyConstraint = new StatementType(76, "Alter Fk Constraint");
        public static readonly StatementType AddCheckConstraint = new StatementType(77, "Add Check Constraint");
        public static readonly StatementType AlterUniqueConstraint = new StatementType(78, "Alter Unique Constraint");
        public static readonly StatementType AlterCheckConstraint = new StatementType(79, "Alter Check Constraint");
        public static readonly StatementType DropUniqueConstraint = new StatementType(80, "Drop Unique Constraint");
        public static readonly StatementType DropCheckConstraint = new StatementType(81, "Drop Check Constraint");
        public static readonly StatementType DropFkConstraint = new StatementType(82, "Drop Foreign Key Constraint");
        public static readonly StatementType AlterForeignKeyDeferrabilityConstraint = new StatementType(83, "Alter Foreign Key Deferrability");
        public static readonly StatementType AddPrimaryKeyConstraint = new StatementType(84, "Add Primary Key Constraint");
        /// <summary>
        /// Identity and serial column changes are separate kinds, 85 and 86.
        /// </summary>
        public static readonly StatementType AlterColumnIdentity = new StatementType(85, "Alter Column Identity");
        public static readonly StatementType AlterColumnSerialType = new StatementType(86,"Alter Column Serial");
        public static readonly StatementType DropIndex = new StatementType(87,"Drop Index");
        public static readonly StatementType RenamePrimaryKeyConstraint = new StatementType(88,"Rename Primary Key");
        public static readonly StatementType DropPolicy = new StatementType(89,"Drop Policy");
        public static readonly StatementType DropCreateTable = new StatementType(90,"Drop & Create Table");
        
        /// <summary>
        /// Values 91 to 97 add table rename, publication and schema drops, primary key alteration,
        /// aggregate create and drop, and grants.
        /// </summary>
        public static readonly StatementType RenameTable = new StatementType(91,"Rename Table");
        public static readonly StatementType DropPublication = new StatementType(92,"Drop Publication");
        public static readonly StatementType DropSchema = new StatementType(93,"Drop Schema");
        public static readonly StatementType AlterPrimaryKeyConstraint = new StatementType(94,"Alter Primary Key");
        public static readonly StatementType CreateAggregate = new StatementType(95,"Create Aggregate");
        public static readonly StatementType DropAggregate = new StatementType(96,"Drop Aggregate");
        public static readonly StatementType GrantPrivileges = new StatementType(97,"Grant Privileges");

        /// <summary>
        /// CreateRange holds the highest value, 98. A new kind would take 99 to keep the values
        /// distinct and gapless.
        /// </summary>
        public static readonly StatementType CreateRange = new StatementType(98,"Create Range");
        
        
        /// <summary>
        /// Seventeen drop kinds are listed. List.Contains uses the default equality comparer, so
        /// the match relies on StatementType's Equals, or on reference identity if Equals is not
        /// overridden. A new list is built on every read.
        /// </summary>
        public bool IsDropStatement => new List<StatementType>() {DropTable, DropColumn, DropFunction, DropMaterializedView, DropEnum, DropTrigger, DropType, DropSequence,
            DropView, DropUniqueConstraint, DropCheckConstraint, DropFkConstraint, DropIndex, DropPolicy, DropPublication, DropSchema, DropAggregate}.Contains(this);
        /// <summary>
        /// True only for CreateTrigger.
        /// </summary>
        public bool IsTriggerCreateOrAlter => new List<StatementType>(){CreateTrigger}.Contains(this);
        /// <summary>
        /// True only for DropFunction, a narrower test than IsDropStatement.
        /// </summary>
        public bool IsFunctionDrop => new List<StatementType>() {DropFunction}.Contains(this);
        /// <summary>
        /// True only for DropTrigger.
        /// </summary>
        public bool IsTriggerDrop => new List<StatementType>() {DropTrigger}.Contains(this);

        /// <summary>
        /// The value and display name are passed unchanged to the Enumeration&lt;StatementType&gt;
        /// base. The constructor is public, so instances beyond the static fields can be made, and
        /// those match no flag list unless Equals treats them as equal.
        /// </summary>
        public StatementType(int value, string displayName) : base(value, displayName)
        {
        }
    }
}
