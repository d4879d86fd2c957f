/*
 * Tests the scripting layer: formatting rules applied to a hand-made parse tree, create scripts
 * with and without the owner, and the scripts folder writer. For the writer, the tests cover
 * cancelling part way through and names that would lead outside the output folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Catalogs;
using DatabaseObjects;
using Scripting;
using Scripting.Formatting;
using Scripting.ParseTree;
using Scripting.Statements.Create.Table;
using ScriptPlanning;
using Xunit;

namespace PgSchema.Tests
{
    public class ScriptingRulesTests : IClassFixture<FixtureSnapshot>
    {
        private readonly FixtureSnapshot fixture;

        public ScriptingRulesTests(FixtureSnapshot fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void FormattingRulesShapeTheTokens()
        {
            // A CREATE TABLE tree with a qualified name, two columns, one nullable and one NOT
            // NULL, and a comment clause holding an escaped string constant.
            var statement = new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE, KeyWords.TABLE,
                new Node(NonTerminalType.TABLE_NAME, "s", ".", "t"),
                new Node(NonTerminalType.TABLE_COLUMN, "a", "text", new Node(NonTerminalType.COLUMN_NULL, KeyWords.NULL)),
                new Node(NonTerminalType.TABLE_COLUMN, "b", "text", new Node(NonTerminalType.COLUMN_NULL, KeyWords.NOT, KeyWords.NULL)),
                new Node(NonTerminalType.COMMENT, KeyWords.IS, new Node(NonTerminalType.STRING_CONSTANT, "it''s")),
                new Node(NonTerminalType.STATEMENT_TERMINATOR, ";"));
            // The rules join the name parts with no spaces, put each column on a new indented
            // line, and drop a COLUMN_NULL node whose value is null. IS also starts a new line and
            // takes a space after it.
            var formatter = new Formatter(StatementType.CreateTable,
                new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) { NodeType = NonTerminalType.TABLE_NAME },
                    FormattingRules.NewLineIndent(NonTerminalType.TABLE_COLUMN),
                    new DecoratorFormattingRule(FormattingRules.IgnoreIfValue("null")) { NodeType = NonTerminalType.COLUMN_NULL },
                },
                new List<ValueFormattingRule> { new ValueFormattingRule { Value = "IS", NewLine = true, SpaceAfter = true } });

            var text = formatter.Format(new ScriptStatement(statement, StatementType.CreateTable));

            var newLine = Environment.NewLine;
            // The expected output shows column a losing its NULL while b keeps NOT NULL. The IS
            // rule's added space plus the usual space between tokens gives two spaces before the
            // string.
            Assert.Equal($"CREATE TABLE s.t{newLine}    a text{newLine}    b text NOT NULL{newLine}IS  'it''s';", text);
            // This formatter is tied to CreateTable, so a statement of another type formats to an
            // empty string.
            Assert.Equal(string.Empty, formatter.Format(new ScriptStatement(statement, StatementType.CreateView)));
        }

        [Fact]
        public void CreateScriptsLeaveTheOwnerOutWhenAsked()
        {
            var table = TablesGetter.GetTables(fixture.Catalog, "fixture").Single(t => t.Name == "fixture_parent").CreateObject();
            var withOwner = new PgCreateScriptCreator().CreateChangeScript(new ScriptingOptions(), table);
            var withoutOwner = new PgCreateScriptCreator().CreateChangeScript(new ScriptingOptions { IgnoreOwner = true }, table);

            Assert.Equal(StatementType.CreateTable, withOwner.StatementType);
            Assert.Contains("OWNER TO postgres", new PgScriptFormatter().Format(withOwner));
            Assert.DoesNotContain("OWNER TO", new PgScriptFormatter().Format(withoutOwner));
            // An object of a type the creator does not handle throws Exception.
            Assert.Throws<Exception>(() => new PgCreateScriptCreator().CreateChangeScript(new ScriptingOptions(), new DatabaseObjectName { Name = "unknown" }));
        }

        [Fact]
        public void CancelDeletesTheScriptsFolder()
        {
            using var output = new TemporaryDirectory();
            var progress = new List<string>();

            // The cancel callback returns true once "Saving tables" has been reported, so
            // cancelling happens while tables are being saved.
            var result = new ScriptsFolderCreator().Create(fixture.Catalog, new ScriptsFolderOptions(), output.Directory, progress.Add,
                () => progress.Contains("Saving tables"));

            Assert.False(result.Success);
            // On cancel, the database's folder is removed and no later step, such as saving views,
            // is reported.
            Assert.False(Directory.Exists(Path.Combine(output.Directory.FullName, fixture.Database.Name)));
            Assert.DoesNotContain("Saving views", progress);
        }

        [Fact]
        public void ScriptsStayInsideTheOutputFolder()
        {
            using var output = new TemporaryDirectory();
            // Both catalogs carry names with .. parts: one in the database name, the other in a
            // table name.
            var escapingDatabase = new PgCatalog { CurrentDatabaseName = Path.Combine("..", "escaped") };
            var escapingTable = new PgCatalog { CurrentDatabaseName = "db" };
            escapingTable.PgClassOrdinaryTables[new Oid(1)] = new Catalogs.V2.PgClassOrdinaryTable { Oid = new Oid(1), RelName = "../../escaped", RelNamespace = "s", RelOwner = "o" };

            // Each attempt throws InvalidOperationException, and no file is written where those
            // names lead.
            Assert.Throws<InvalidOperationException>(() => new ScriptsFolderCreator().Create(escapingDatabase, new ScriptsFolderOptions(), output.Directory));
            Assert.Throws<InvalidOperationException>(() => new ScriptsFolderCreator().Create(escapingTable, new ScriptsFolderOptions(), output.Directory));
            Assert.False(File.Exists(Path.Combine(output.Directory.FullName, "escaped.sql")));
        }
    }
}
