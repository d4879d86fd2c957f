/*
 * Checks that the makers and factories build database objects correctly from catalog rows. Most
 * tests use rows from the shared fixture snapshot. One test builds a small catalog by hand to
 * drive IndexFactory. Other tests check type-name conversion and aclitem parsing against fixed
 * strings.
 */
using System.Linq;
using DatabaseObjects;
using DatabaseObjects.Postgres;
using Utils;
using Xunit;

namespace PgSchema.Tests
{
    public class ObjectMakingTests : IClassFixture<FixtureSnapshot>
    {
        private readonly FixtureSnapshot fixture;

        public ObjectMakingTests(FixtureSnapshot fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Single throws unless exactly one catalog function has the name, so a missing or
        /// overloaded name fails the test here.
        /// </summary>
        private IFunction Function(string name)
        {
            var catalog = fixture.Catalog;
            return new FunctionMaker().CreateFunction(catalog.PgFunctions.Values.Single(f => f.ProName == name), catalog.PgFunctionArgumentTypes);
        }

        /// <summary>
        /// Finds the index row by name and builds it with the catalog's index attributes and
        /// operator classes.
        /// </summary>
        private IIndex Index(string name)
        {
            var catalog = fixture.Catalog;
            return IndexMaker.CreateIndex(catalog.PgClassIndexes.Values.Single(i => i.IndexName == name), catalog.PgClassIndexAttributes, catalog.PgOpClasses);
        }

        [Fact]
        public void ObjectsAreMadeFromTheSnapshotRows()
        {
            var function = Function("fixture_add");
            var index = Index("fixture_child_parent_incl_idx");
            var view = new MaterializedViewMaker().Create(fixture.Catalog.PgClassMaterializedViews.Values.Single());

            Assert.Equal(("fixture", "int4", "sql", Volatility.immutable), (function.SchemaName, function.ReturnType, function.Language, function.FunctionVolatility));
            Assert.Contains("a + b", function.Definition);
            Assert.Equal(("fixture_child", "btree", "fixture"), (index.TableName, index.AccessMethod, index.SchemaName));
            Assert.Equal(("fixture_parent_mv", "fixture", "postgres", true), (view.Name, view.SchemaName, view.Owner, view.WithData));
            Assert.Contains("fixture_parent", view.Query);
        }

        [Fact]
        public void FunctionArgumentsGetTheirNamesModesAndDefaults()
        {
            var add = Function("fixture_add");
            var label = Function("fixture_label");
            var divmod = Function("fixture_divmod");

            // The function's Name includes its argument list with catalog types written as SQL
            // names, for example int4 as integer.
            Assert.Equal("fixture_add(a integer, b integer)", add.Name);
            Assert.Equal(new[] { null, "1" }, add.Arguments.Select(a => a.Default));
            // Each default keeps its inner commas whole, including those inside COALESCE(...) and
            // ARRAY[...].
            Assert.Equal(new[] { "concat('a', 'b')", "COALESCE(2, abs(3))", "ARRAY['x'::text, 'y'::text]" }, label.Arguments.Select(a => a.Default));
            Assert.Equal("text[]", label.Arguments[2].ArgumentType);
            // Modes and names come back in declaration order, with the output arguments q and r
            // after the inputs.
            Assert.Equal(new[] { ArgMode.i, ArgMode.b, ArgMode.o, ArgMode.o }, divmod.Arguments.Select(a => a.ArgumentMode));
            Assert.Equal(new[] { "a", "b", "q", "r" }, divmod.Arguments.Select(a => a.Name));
            // The predicate form of Assert.Single fails unless exactly one privilege entry has
            // fixture_role as grantee, and it returns that entry.
            var granted = Assert.Single(add.Privileges, p => p.Grantee == "fixture_role");
            Assert.Equal(new[] { "EXECUTE" }, granted.Privileges);
        }

        [Fact]
        public void IndexColumnsAreExpressionsIncludedColumnsAndOperatorClasses()
        {
            var expression = Assert.Single(Index("fixture_parent_lower_name_idx").Columns);
            var including = Index("fixture_child_parent_incl_idx");
            var pattern = Assert.Single(Index("fixture_parent_code_pattern_idx").Columns);
            var calls = Index("fixture_parent_coalesce_idx");

            Assert.True(expression.IsExpression);
            Assert.Equal("lower(name)", expression.Expression);
            // The included column qty is listed only in IncludedColumns and not among the key
            // Columns.
            Assert.Equal(new[] { "parent_id" }, including.Columns.Select(c => c.Name));
            Assert.Equal(new[] { "qty" }, including.IncludedColumns.Select(c => c.Name));
            Assert.Equal(("code", "text_pattern_ops"), (pattern.Name, pattern.OperatorClassName));
            Assert.Equal(new[] { "COALESCE(name, code)", "lower(code)" }, calls.Columns.Select(c => c.Expression));

            // A hand-built catalog: Oid 1 is table t with column id, Oid 3 is namespace s, and
            // Oids 2 and 4 are indexes on t.
            var catalog = new Catalogs.PgCatalog();
            catalog.PgClasses[new Catalogs.Oid(1)] = new Catalogs.PgClass { Oid = new Catalogs.Oid(1), RelName = "t" };
            catalog.PgAttributes[new Catalogs.Oid(1)] = new() { new Catalogs.PgAttribute { AttName = "id", AttNum = 1 } };
            catalog.PgNamespaces[new Catalogs.Oid(3)] = new Catalogs.PgNamespace { NspName = "s" };
            catalog.PgIndexes[new Catalogs.Oid(2)] = new Catalogs.PgIndex { IndRelId = new Catalogs.Oid(1), IndKey = "1", IndIsUnique = true, IndIsPrimary = true };
            // In pg_index a zero in indkey marks an expression column, so the two zeros are
            // filled, in order, from the two expressions SplitExpressions cuts out of IndExpr.
            catalog.PgIndexes[new Catalogs.Oid(4)] = new Catalogs.PgIndex { IndRelId = new Catalogs.Oid(1), IndKey = "0 0", IndExpr = "COALESCE(b, c), lower(c)" };
            var primary = IndexFactory.CreateIndex(catalog, new Catalogs.PgClass { Oid = new Catalogs.Oid(2), RelName = "t_pk", RelNamespace = new Catalogs.Oid(3) });
            var made = IndexFactory.CreateIndex(catalog, new Catalogs.PgClass { Oid = new Catalogs.Oid(4), RelName = "t_idx", RelNamespace = new Catalogs.Oid(3) });
            Assert.True(primary.IsPrimary);
            Assert.Equal(new[] { "COALESCE(b, c)", "lower(c)" }, made.Columns.Select(c => c.Expression));
        }

        /// <summary>
        /// A leading underscore marks an array of the named type, and names with no common form
        /// come back unchanged.
        /// </summary>
        [Theory]
        [InlineData("int4", "integer")]
        [InlineData("_text", "text[]")]
        [InlineData("_int8", "bigint[]")]
        [InlineData("fixture_mood", "fixture_mood")]
        public void CatalogTypeNamesBecomeScriptNames(string internalName, string commonName)
        {
            Assert.Equal(commonName, DataType.GetDataTypeCommonName(internalName));
        }

        /// <summary>
        /// In PostgreSQL a varchar type modifier includes a four-byte header, so 14 becomes length
        /// 10. A modifier of -1 means none. Types outside pg_catalog get their schema prefix, and
        /// char is quoted to tell it apart from character.
        /// </summary>
        [Theory]
        [InlineData("varchar", "pg_catalog", 14, "character varying(10)")]
        [InlineData("_numeric", "pg_catalog", 329730, "numeric(5,-2)[]")]
        [InlineData("timestamptz", "pg_catalog", 3, "timestamp(3) with time zone")]
        [InlineData("char", "pg_catalog", -1, "\"char\"")]
        [InlineData("bpchar", "pg_catalog", -1, "bpchar")]
        [InlineData("fixture_mood", "fixture", -1, "fixture.fixture_mood")]
        public void CatalogTypesAreWrittenWithModifiersAndSchemas(string typeName, string schemaName, int typeModifier, string sql)
        {
            Assert.Equal(sql, DataType.SqlName(typeName, schemaName, typeModifier));
        }

        [Fact]
        public void AclItemsBecomePrivileges()
        {
            // The items cover PUBLIC, a quoted role with a space, a quoted grantor, and a role
            // holding a doubled quote and a comma; the '*' grant-option marker is dropped.
            var acl = FactoryUtils.CreatePrivileges(@"{=X/postgres,""\""my role\""=r*w/postgres"",""bob=UC/\""the owner\"""",""\""a\""\""b,c\""=w/postgres""}");

            Assert.Equal(new[] { "", "my role", "bob", "a\"b,c" }, acl.Select(a => a.Grantee));
            Assert.Equal(new[] { "postgres", "postgres", "the owner", "postgres" }, acl.Select(a => a.Grantor));
            Assert.Equal(new[] { "EXECUTE", "SELECT,UPDATE", "USAGE,CREATE", "UPDATE" }, acl.Select(a => string.Join(",", a.Privileges)));
            Assert.Empty(FactoryUtils.CreatePrivileges(null));
        }
    }
}
