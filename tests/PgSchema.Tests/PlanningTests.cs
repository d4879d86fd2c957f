/*
 * Tests the script planners, turning comparisons of database objects into ordered change scripts
 * in both directions. Most tests build Comparison and Difference objects by hand and run a
 * ScriptPlanner over one or a few planners. PgScriptFormatter then renders the plan. The
 * round-trip test applies the scripts to live test databases and compares the results by their
 * create scripts.
 */
using System;
using Comparison;

using System.Collections.Generic;
using System.Linq;
using Catalogs;
using Comparison.Comparers.Cluster;
using Comparison.Difference;
using DatabaseObjects;
using DatabaseObjects.Postgres;
using Scripting.Formatting;
using Scripting.Statements.Create.Table;
using ScriptPlanning;
using Xunit;

namespace PgSchema.Tests
{
    using Comparison;

    public class PlanningTests : IClassFixture<FixtureSnapshot>
    {
        /// <summary>
        /// Applied to a fresh test database, these make its fixture_parent differ from the fixture
        /// snapshot in default, nullability, comments and constraints.
        /// </summary>
        private const string Changes = @"
            ALTER TABLE fixture.fixture_parent ALTER COLUMN name SET NOT NULL;
            ALTER TABLE fixture.fixture_parent ALTER COLUMN mood SET DEFAULT 'happy';
            COMMENT ON TABLE fixture.fixture_parent IS 'changed';
            COMMENT ON COLUMN fixture.fixture_parent.code IS 'the code';
            ALTER TABLE fixture.fixture_parent ADD CONSTRAINT fixture_parent_name_ck CHECK (name <> '');
            ALTER TABLE fixture.fixture_parent DROP CONSTRAINT fixture_parent_code_uq;";

        /// <summary>
        /// A new planner array on each read, so each ScriptPlanner gets its own instances.
        /// </summary>
        private static Planner[] TablePlanners => new Planner[]
        {
            new AlterTablePlanner(new DropUniqueConstraintPlanner(), new DropCheckConstraintPlanner(), new AlterColumnDefaultPlanner(),
                new AlterColumnNullabilityPlanner(), new SetColumnCommentPlanner(), new SetCommentPlanner(),
                new AddCheckConstraintsPlanner(), new AddUniqueConstraintPlanner())
        };

        private readonly FixtureSnapshot fixture;

        public PlanningTests(FixtureSnapshot fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void PlanTurnsOneTableIntoTheOtherInBothDirections()
        {
            using var x = new TestDatabase();
            x.Execute(Changes);
            // X is the changed database, and Y is the untouched fixture snapshot.
            var xTable = Table(Snapshots.Take(x, "fixture"));
            var yTable = Table(fixture.Catalog);
            var comparisons = new List<Comparison> { CompareTables(xTable, yTable) };

            var toY = new PgScriptFormatter().Format(new ScriptPlanner(TablePlanners).Plan(comparisons, ScriptingDirection.DeployingToY));
            var toX = new PgScriptFormatter().Format(new ScriptPlanner(TablePlanners).Plan(comparisons, ScriptingDirection.DeployingToX));

            // One statement per change in Changes, six in all.
            Assert.Equal(6, toY.ScriptStatements().Count);
            // The script text is its statements joined by a blank line.
            Assert.Equal(string.Join(Environment.NewLine + Environment.NewLine, toY.ScriptStatements()), toY.ScriptText());
            // The default is cast to the schema-qualified enum type. Deploying to X restores the
            // fixture's value 'ok'.
            Assert.Contains("ALTER COLUMN mood SET DEFAULT 'happy'::fixture.fixture_mood", toY.ScriptText());
            Assert.Contains("ALTER COLUMN mood SET DEFAULT 'ok'::fixture.fixture_mood", toX.ScriptText());

            // Round trip: toY run on a fresh database must make it match X, and toX run on x must
            // return it to the fixture's table. Both are checked by comparing create scripts.
            using var y = new TestDatabase();
            y.Execute(toY.ScriptText());
            x.Execute(toX.ScriptText());
            Assert.Equal(CreateScript(xTable), CreateScript(Table(Snapshots.Take(y, "fixture"))));
            Assert.Equal(CreateScript(yTable), CreateScript(Table(Snapshots.Take(x, "fixture"))));
        }

        [Fact]
        public void ComparisonStatusFollowsItsSidesDifferencesAndSubComparisons()
        {
            var table = Table(fixture.Catalog);
            // CompareTables adds a difference for every checked property even when the values
            // match, so this checks that equal values still give Identical.
            var identical = CompareTables(table, table);
            var differentBelow = CompareTables(table, table);
            // A subcomparison with only an X side makes the parent Different even though the
            // parent has no differing values.
            differentBelow.SubComparisons.Add(new Comparison<IColumn> { X = table.Columns[0], Name = "extra" });

            Assert.Equal(DiffStatus.OnlyInX, new Comparison<ITable> { X = table }.Status());
            Assert.Equal(DiffStatus.OnlyInY, new Comparison<ITable> { Y = table }.Status());
            Assert.Equal(DiffStatus.Identical, identical.Status());
            Assert.Equal(DiffStatus.Different, differentBelow.Status());
            // PropertyName is the name of the DifferenceProperty value.
            Assert.Equal("Tablespace", new Difference<ITable> { DifferenceProperty = DifferenceProperty.Tablespace }.PropertyName);
        }

        [Fact]
        public void ForeignKeysAreAlteredOrDroppedAndAddedByWhatDiffers()
        {
            var child = TablesGetter.GetTables(fixture.Catalog, "fixture").Single(t => t.Name == "fixture_child").CreateObject();
            var foreignKey = child.ForeignKeys.Single();
            // Each call builds a fresh table comparison with one foreign key subcomparison holding
            // one difference, then formats what the given planner makes of it.
            string Plan(DifferenceProperty property, object xValue, object yValue, IAlterPlanner<ITable> planner)
            {
                var comparison = new Comparison<ITable> { X = child, Y = child, Name = child.Name, SchemaName = child.SchemaName };
                var keyComparison = new Comparison<IForeignKeyConstraint> { X = foreignKey, Y = foreignKey, Name = foreignKey.Name, ComparisonObjectType = ComparisonObjectType.ForeignKeyConstraint };
                keyComparison.Differences.Add(new Difference<IForeignKeyConstraint> { X = foreignKey, Y = foreignKey, DifferenceProperty = property, XValue = xValue, YValue = yValue });
                comparison.SubComparisons.Add(keyComparison);
                return new PgScriptFormatter().Format(new ScriptPlanner(new Planner[] { new AlterTablePlanner(planner) }).Plan(new[] { comparison })).ScriptText();
            }

            // Each foreign key planner acts only on its own kind of difference: the deferrability
            // planner on Deferrable, and the general one on the rest, by dropping the constraint
            // and adding it again.
            Assert.Contains("DEFERRABLE", Plan(DifferenceProperty.Deferrable, true, false, new AlterForeignKeyDeferrabilityConstraintPlanner()));
            Assert.Equal(string.Empty, Plan(DifferenceProperty.Deferrable, true, false, new AlterForeignKeyConstraintPlanner()));
            Assert.Contains("DROP CONSTRAINT " + foreignKey.Name, Plan(DifferenceProperty.Name, "CASCADE", "NO ACTION", new AlterForeignKeyConstraintPlanner()));
            Assert.Equal(string.Empty, Plan(DifferenceProperty.Name, "CASCADE", "NO ACTION", new AlterForeignKeyDeferrabilityConstraintPlanner()));
        }

        [Fact]
        public void SerialChangesAreLeftToTheSerialPlanner()
        {
            var child = TablesGetter.GetTables(fixture.Catalog, "fixture").Single(t => t.Name == "fixture_child").CreateObject();
            var serial = child.Columns.Single(c => c.Name == "id");
            // The Y side is a plain, not-null int4 id, while X keeps the fixture's serial id.
            var plain = new Column { Name = "id", DataType = "int4", DataTypeSchema = "pg_catalog", NotNull = true, IsLocal = true };
            string Plan(IAlterPlanner<ITable> planner)
            {
                var comparison = new Comparison<ITable> { X = child, Y = child, Name = child.Name, SchemaName = child.SchemaName };
                var column = new Comparison<IColumn> { X = serial, Y = plain, Name = "id", ComparisonObjectType = ComparisonObjectType.Column };
                column.Differences.Add(new Difference<IColumn> { X = serial, Y = plain, DifferenceProperty = DifferenceProperty.ColumnDatatype, XValue = "serial", YValue = "int4" });
                column.Differences.Add(new Difference<IColumn> { X = serial, Y = plain, DifferenceProperty = DifferenceProperty.Nullable, XValue = false, YValue = true });
                comparison.SubComparisons.Add(column);
                return new PgScriptFormatter().Format(new ScriptPlanner(new Planner[] { new AlterTablePlanner(planner) }).Plan(new[] { comparison })).ScriptText();
            }

            // A change to or from serial, even with a nullability difference, is scripted only by
            // the serial planner, with a nextval default; the plain data type and nullability
            // planners give nothing.
            Assert.Contains("nextval", Plan(new AlterColumnDataTypeSerialPlanner()));
            Assert.Equal(string.Empty, Plan(new AlterColumnDataTypePlanner()));
            Assert.Equal(string.Empty, Plan(new AlterColumnNullabilityPlanner()));
        }

        [Fact]
        public void PlannersFollowTheDirectionAndOwnerPlannersTheOptions()
        {
            var schema = SchemasGetter.GetSchemas(fixture.Catalog, "fixture").Single().CreateObject();
            var onlyInX = new List<Comparison> { new Comparison<ISchema> { X = schema, Name = schema.Name } };
            var onlyInY = new List<Comparison> { new Comparison<ISchema> { Y = schema, Name = schema.Name } };
            var planner = new ScriptPlanner(new Planner[] { new CreateSchemaPlanner() });

            // A schema only in X is created when deploying to Y, and nothing is created when
            // deploying to X, where it already exists.
            Assert.Single(planner.Plan(onlyInX, ScriptingDirection.DeployingToY).Changes);
            Assert.Empty(planner.Plan(onlyInX, ScriptingDirection.DeployingToX).Changes);
            Assert.Contains("CREATE SCHEMA", new PgScriptFormatter().Format(planner.Plan(onlyInY, ScriptingDirection.DeployingToX)).ScriptText());

            var table = Table(fixture.Catalog);
            var otherOwner = CompareTables(table, table);
            // Y is swapped for a copy of the table with another owner, and a matching Owner
            // difference is added.
            otherOwner.Y = new Table { Name = table.Name, SchemaName = table.SchemaName, Owner = "fixture_role", Columns = table.Columns };
            var ownerPlanner = new ScriptPlanner(new Planner[] { new AlterTablePlanner(new AlterOwnerPlanner()) });
            otherOwner.Differences.Add(new Difference<ITable> { X = table, Y = otherOwner.Y, DifferenceProperty = DifferenceProperty.Owner, XValue = "postgres", YValue = "fixture_role" });

            Assert.Contains("OWNER", new PgScriptFormatter().Format(ownerPlanner.Plan(new[] { otherOwner })).ScriptText());
            // IgnoreOwner leaves no change for the owner planner.
            Assert.Empty(ownerPlanner.Plan(new[] { otherOwner }, ScriptingDirection.DeployingToY, new ScriptingOptions { IgnoreOwner = true }).Changes);

            var database = (Comparing.ComparableDatabaseObjects.Interfaces.IDatabase)DatabasesGetter.GetDatabases(fixture.Catalog, new List<string>()).Single().CreateObject();
            var otherSpace = new Comparison<Comparing.ComparableDatabaseObjects.Interfaces.IDatabase> { X = database, Y = database, Name = database.Name };
            otherSpace.Differences.Add(new Difference<IDatabase> { X = database, Y = database, DifferenceProperty = DifferenceProperty.Tablespace, XValue = "fixture_space", YValue = "pg_default" });
            var spacePlanner = new ScriptPlanner(new Planner[] { new AlterDatabaseTablespacePlanner() });
            var toY = spacePlanner.Plan(new[] { otherSpace }, ScriptingDirection.DeployingToY);

            // The planned change carries the comparison's own differences.
            Assert.Equal(otherSpace.Differences, toY.Changes.Single().Differences);
            // Deploying to Y applies X's tablespace value, and deploying to X applies Y's.
            Assert.Contains("SET TABLESPACE fixture_space", new PgScriptFormatter().Format(toY).ScriptText());
            Assert.Contains("SET TABLESPACE pg_default", new PgScriptFormatter().Format(spacePlanner.Plan(new[] { otherSpace }, ScriptingDirection.DeployingToX)).ScriptText());
        }

        [Fact]
        public void RoutineCommentsNameTheirKind()
        {
            var procedure = ProceduresGetter.GetProcedures(fixture.Catalog, "fixture").Single().CreateObject();
            var commented = ProceduresGetter.GetProcedures(fixture.Catalog, "fixture").Single().CreateObject();
            commented.Comment = "touches a parent";
            // Only X has a comment, so the comparison differs only in Comment.
            var comparison = new Comparison<IFunction> { X = commented, Y = procedure, Name = procedure.Name, SchemaName = procedure.SchemaName };
            comparison.Differences.Add(new Difference<IFunction> { X = commented, Y = procedure, DifferenceProperty = DifferenceProperty.Comment, XValue = commented.Comment, YValue = procedure.Comment });

            var plan = new ScriptPlanner(new Planner[] { new AlterPlanner<IFunction>(new SetFunctionCommentPlanner()) }).Plan(new[] { comparison });

            // The statement names the routine as a PROCEDURE and includes its argument types.
            Assert.Contains("COMMENT ON PROCEDURE fixture.fixture_touch(text)", new PgScriptFormatter().Format(plan).ScriptText());
        }

        private static ITable Table(PgCatalog catalog) =>
            TablesGetter.GetTables(catalog, "fixture").Single(t => t.Name == "fixture_parent").CreateObject();

        /// <summary>
        /// Tables are compared through their create script text, which covers columns, defaults,
        /// comments and constraints at once.
        /// </summary>
        private static string CreateScript(ITable table) =>
            new PgScriptFormatter().Format(new PgCreateScriptCreator().CreateChangeScript(new ScriptingOptions(), table));

        /// <summary>The comparison of two tables, as a caller's comparer would make it, of what these tests change.</summary>
        private static Comparison<ITable> CompareTables(ITable x, ITable y)
        {
            Difference<T> Differ<T>(T xObject, T yObject, DifferenceProperty property, object xValue, object yValue) where T : INameable =>
                new Difference<T> { X = xObject, Y = yObject, DifferenceProperty = property, XValue = xValue, YValue = yValue };
            Comparison<T> Match<T>(IEnumerable<T> xItems, IEnumerable<T> yItems, string name, ComparisonObjectType type) where T : class, INameable =>
                new Comparison<T> { X = xItems.FirstOrDefault(i => i.Name == name), Y = yItems.FirstOrDefault(i => i.Name == name), Name = name, SchemaName = x.SchemaName, ComparisonObjectType = type };

            // A table or column comment difference is always added, with equal values when nothing
            // changed; the status tests rely on this.
            var comparison = new Comparison<ITable> { X = x, Y = y, Name = x.Name, SchemaName = x.SchemaName };
            comparison.Differences.Add(Differ(x, y, DifferenceProperty.Comment, x.Comment, y.Comment));
            // The union of both sides' column names, each taken once. Match leaves a side null
            // where that name is missing, which makes the subcomparison one-sided.
            foreach (var name in x.Columns.Concat(y.Columns).Select(c => c.Name).Distinct())
            {
                var column = Match(x.Columns, y.Columns, name, ComparisonObjectType.Column);
                if (column.X != null && column.Y != null)
                {
                    column.Differences.Add(Differ(column.X, column.Y, DifferenceProperty.Default, column.X.Default, column.Y.Default));
                    // Nullable values are the opposite of NotNull, so a column that is NOT NULL
                    // gives false.
                    column.Differences.Add(Differ(column.X, column.Y, DifferenceProperty.Nullable, !column.X.NotNull, !column.Y.NotNull));
                    column.Differences.Add(Differ(column.X, column.Y, DifferenceProperty.Comment, column.X.Comment, column.Y.Comment));
                }
                comparison.SubComparisons.Add(column);
            }
            // Constraints are matched by name only, with no property differences, so the added
            // check and the dropped unique constraint show up as one-sided subcomparisons.
            foreach (var name in x.CheckConstraints.Concat(y.CheckConstraints).Select(c => c.Name).Distinct())
            {
                comparison.SubComparisons.Add(Match(x.CheckConstraints, y.CheckConstraints, name, ComparisonObjectType.CheckConstraint));
            }
            foreach (var name in x.UniqueConstraints.Concat(y.UniqueConstraints).Select(c => c.Name).Distinct())
            {
                comparison.SubComparisons.Add(Match(x.UniqueConstraints, y.UniqueConstraints, name, ComparisonObjectType.UniqueConstraint));
            }
            return comparison;
        }
    }
}
