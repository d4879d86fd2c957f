/*
 * Formats PostgreSQL scripts by delegating to a ScriptFormatter built from a fixed, ordered set of
 * formatters, one per statement kind, with a default formatter last. The three public methods take
 * a parse-tree node, a whole script plan or a single statement and pass each straight through.
 */
using Scripting.Formatting.Interfaces;
using Scripting.ParseTree;
using ScriptPlanning;

namespace Scripting.Formatting
{
    public class PgScriptFormatter : IScriptFormatter
    {
        /// <summary>
        /// An expression-bodied property, so each Format call builds a new ScriptFormatter with its
        /// own formatter array, and nothing is cached between calls. Order is significant: for
        /// plans and single statements the first formatter that accepts a change wins, so a
        /// specific formatter must precede broader ones, and DefaultFormatter must stay last as the
        /// fallback. A formatter for a new statement kind belongs before DefaultFormatter.
        /// </summary>
        private ScriptFormatter ScriptFormatter =>
            new ScriptFormatter(
                FormatterFactory.GetDatabaseFormatter(),
                FormatterFactory.CreateSchemaFormatter,
                FormatterFactory.CreateViewFormatter,
                FormatterFactory.CreateOrReplaceViewFormatter,
                FormatterFactory.DropCreateViewFormatter,
                FormatterFactory.AlterDatabaseTablespaceFormatter,
                FormatterFactory.DropCreateTableFormatter,
                FormatterFactory.TableFormatter,
                FormatterFactory.AlterTableTablespaceFormatter,
                FormatterFactory.DropTableFormatter,
                FormatterFactory.AddColumnFormatter,
                FormatterFactory.DropColumnFormatter,
                FormatterFactory.AlterColumnIdentityFormatter,
                FormatterFactory.AlterColumnSerialFormatter,
                FormatterFactory.AlterTableOidsFormatter,
                FormatterFactory.AlterTableOwner,
                FormatterFactory.AlterTableCluster,
                FormatterFactory.AlterTableColumnsDatatype,
                FormatterFactory.AlterTableColumnsDefault,
                FormatterFactory.AlterTableColumnsNullability,
                FormatterFactory.AlterTableColumnsStatistics,
                FormatterFactory.AlterTableInherit,
                FormatterFactory.AlterTableNoInherit,
                FormatterFactory.AlterTableColumnsStorage,
                FormatterFactory.AlterTableRLSEnabled,
                FormatterFactory.AlterTableRLSForced,
                FormatterFactory.AddUniqueConstraintFormatter,
                FormatterFactory.AddCheckConstraintFormatter,
                FormatterFactory.AddFkConstraintFormatter,
                FormatterFactory.AlterUniqueConstraintFormatter,
                FormatterFactory.AlterCheckConstraintFormatter,
                FormatterFactory.AlterPrimaryKeyConstraintFormatter,
                FormatterFactory.DropUniqueConstraintFormatter,
                FormatterFactory.DropCheckConstraintFormatter,
                FormatterFactory.DropForeignKeyConstraintFormatter,
                FormatterFactory.CommentOnObjectFormatter,
                FormatterFactory.BeginTransactionFormatter,
                FormatterFactory.CommitTransactionFormatter,
                FormatterFactory.CreateRoleFormatter,
                FormatterFactory.CreateDomainFormatter,
                FormatterFactory.AlterFkFormatter,
                FormatterFactory.CreateExtensionFormatter,
                FormatterFactory.CreateIndexFormatter,
                FormatterFactory.CreateMaterializedViewFormatter,
                FormatterFactory.CreateFunctionFormatter,
                FormatterFactory.AlterFunctionFormatter,
                FormatterFactory.DropCreateFunctionFormatter,
                FormatterFactory.DropFunctionFormatter,
                FormatterFactory.CreateEnumFormatter,
                FormatterFactory.DropCreateEnumFormatter,
                FormatterFactory.CreateCompositeTypeFormatter,
                FormatterFactory.CreateSequenceFormatter,
                FormatterFactory.CreateTriggerFormatter,
                FormatterFactory.CreateForeignDataWrapperFormatter,
                FormatterFactory.CreateForeignTableFormatter,
                FormatterFactory.CreateServerFormatter,
                FormatterFactory.CreateRangeFormatter,
                FormatterFactory.DefaultFormatter
            );
        /// <summary>
        /// The node reaches the params overload as a one-element array, and every formatter in the
        /// list is applied to it.
        /// </summary>
        public FormattedScript Format(Node node)
        {
            return ScriptFormatter.Format(node);
        }

        /// <summary>
        /// Each change in the plan goes to the first formatter in the list above that reports it
        /// handled it.
        /// </summary>
        public FormattedScript Format(ScriptPlan scriptPlan)
        {
            return ScriptFormatter.Format(scriptPlan);
        }

        /// <summary>
        /// Returns the first non-blank text any formatter produces, or an empty string if all of
        /// them yield blank.
        /// </summary>
        public string Format(ScriptStatement scriptStatement)
        {
            return ScriptFormatter.Format(scriptStatement); 
        }
    }
}
