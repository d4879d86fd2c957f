/*
 * Collects formatted statement texts in the order they are added and renders them either as one
 * script or as a list of strings. Each entry's position is the index callers pass to select
 * statements, so ScriptText and ScriptStatements agree on which index means which statement.
 * Entries added from a ScriptChange carry name, statement type and comparison data, while entries
 * added from a bare parse-tree node carry only text.
 */
using System.Collections.Generic;
using System.Text;

namespace Scripting.Formatting

{
    public class FormattedScript
    {
        private List<FormattedStatement> m_FormattedStatements = new List<FormattedStatement>();

        public FormattedScript()
        {

        }

        /// <summary>
        /// Name comes from the last affected object, or is empty when there is none. ObjectType
        /// falls back to the enum default when the change has no comparison.
        /// </summary>
        public void AddText(ScriptPlanning.ScriptChange scriptChange, string formattedStatement)
        {
            this.m_FormattedStatements.Add(new FormattedStatement() 
            { 
                Name = scriptChange.AffectedObjects.Count > 0 ? scriptChange.AffectedObjects[scriptChange.AffectedObjects.Count - 1].Name : string.Empty, 
                Text = formattedStatement, 
                Description = scriptChange.Statement.StatementType, 
                ObjectType = scriptChange.Comparison?.ComparisonObjectType ?? default, 
                Comparison = scriptChange.Comparison 
            });
        }

        public List<FormattedStatement> FormattedStatements { get { return this.m_FormattedStatements; } }

        /// <summary>
        /// A null or empty index list selects every statement; otherwise only the listed positions
        /// are kept, and out-of-range indices are ignored. Each text is followed by a blank line,
        /// and the final Trim drops the trailing one.
        /// </summary>
        public string ScriptText(List<int> includedStatements = null)
        {
            includedStatements = includedStatements ?? new List<int>();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < this.m_FormattedStatements.Count; i++)
            {
                if (includedStatements.Count == 0 || includedStatements.Contains(i))
                {
                    sb.AppendLine(this.m_FormattedStatements[i].Text);
                    sb.AppendLine();
                }
            }
            return sb.ToString().Trim();
        }

        public List<string> ScriptStatements(List<int> includedStatements = null)
        {
            includedStatements = includedStatements ?? new List<int>();
            List<string> statements = new List<string>();
            for (int i = 0; i < this.m_FormattedStatements.Count; i++)
            {
                if (includedStatements.Count == 0 || includedStatements.Contains(i))
                {
                    statements.Add(this.m_FormattedStatements[i].Text);
                }
            }
            return statements;
        }

        /// <summary>
        /// Only Text is set, so Name stays null and Description and ObjectType keep their defaults.
        /// </summary>
        internal void AddText(Scripting.ParseTree.Node statement, string formattedStatement)
        {
            this.m_FormattedStatements.Add(new FormattedStatement()
            {
                Text = formattedStatement
            });
        }
    }

    public class FormattedStatement
    {
        public FormattedStatement()
        { 
        }

        public string Name { get; set; }
        public string Schema { get; set; }
        public string Text { get; set; }
        public ScriptPlanning.StatementType Description { get; set; }
        public Comparison.Comparers.Cluster.ComparisonObjectType ObjectType { get; set; }
        public Comparison.Comparison Comparison { get; internal set; }
    }
}
