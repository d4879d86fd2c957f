/*
 * Checks that one snapshot of the fixture database holds something of each kind the catalog reads,
 * from the database row and roles down to ranges. Each kind is tested by a named object the
 * fixture creates and, where that kind fills side collections, by those collections being
 * non-empty. The snapshot is the one FixtureSnapshot took once for the whole class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Catalogs;
using Comparison.Comparers;
using Xunit;

namespace PgSchema.Tests
{
    public class SnapshotTests : IClassFixture<FixtureSnapshot>
    {
        /// <summary>
        /// Given by xUnit from the class fixture, so every test in the class sees the same database
        /// and catalog.
        /// </summary>
        private readonly FixtureSnapshot fixture;

        public SnapshotTests(FixtureSnapshot fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Some checks pin values rather than presence. These are the role's and a column's
        /// comment, the membership of fixture_member in fixture_role, a sequence increment of 5,
        /// exactly three labels on the one enum with labels, and a subscription whose database is
        /// the fixture's.
        /// </summary>
        [Fact]
        public void SnapshotOfTheFixtureHoldsEveryKind()
        {
            var c = fixture.Catalog;
            // Each entry pairs a kind with whether it was found, so the final assertion can name
            // every missing kind at once instead of stopping at the first. The procedures and
            // enum-label checks use Single, so a count other than one throws and ends the test
            // before this list is checked.
            var kinds = new (string Kind, bool Found)[]
            {
                ("database", c.PgDatabases.Count == 1 && c.PgDatabases.Values.Single().DatName == fixture.Database.Name),
                ("roles", c.PgRoles.Values.Any(r => r.RolName == "fixture_role" && r.Comment == "fixture role") && c.PgAuthMembers.Any(m => m.Role == "fixture_role" && m.Member == "fixture_member")),
                ("tables", c.PgClassOrdinaryTables.Values.Any(t => t.RelName == "fixture_parent" && t.PrimaryKeyName == "fixture_parent_pk")),
                ("columns", c.PgOrdinaryTableAttributes.Values.SelectMany(a => a).Any(a => a.AttName == "code" && a.Comment == "business code")),
                ("inheritance", c.PgInheritances.Values.SelectMany(i => i).Any(i => i.ParentName == "fixture_child")),
                ("check constraints", c.PgCheckConstraints.Values.SelectMany(k => k).Any(k => k.ConName == "fixture_parent_code_ck")),
                ("unique constraints", c.PgUniqueConstraints.Values.SelectMany(k => k).Any(k => k.ConName == "fixture_parent_code_uq")),
                ("foreign keys", c.PgFkConstraints.Values.SelectMany(k => k).Any(k => k.ReferencedTableName == "fixture_parent") && c.PgFkReferencedColumns.Count > 0),
                ("functions", c.PgFunctions.Values.Any(f => f.ProName == "fixture_add") && c.PgFunctionArgumentTypes.Count > 0),
                ("procedures", c.PgProcedures.Values.Single().ProName == "fixture_touch"),
                ("views", c.PgClassViews.Values.Any(v => v.RelName == "fixture_parent_v") && c.ViewDependencies.Count > 0 && c.PgViewAttributes.Count > 0),
                ("indexes", c.PgClassIndexes.Values.Any(i => i.IndexName == "fixture_parent_lower_name_idx") && c.PgClassIndexAttributes.Count > 0 && c.PgOpClasses.Count > 0),
                ("types", c.PgClassCompositeTypes.Values.Any(t => t.TypName == "fixture_point") && c.PgCompositeTypeAttributes.Count > 0),
                ("domains", c.PgDomains.Values.Any(d => d.TypName == "fixture_posint") && c.PgDomainCheckConstraints.Count > 0),
                ("enums", c.PgEnumTypes.Values.Any(e => e.TypName == "fixture_mood") && c.PgEnumLabels.Values.Single().Count == 3),
                ("mviews", c.PgClassMaterializedViews.Values.Any(v => v.RelName == "fixture_parent_mv")),
                ("triggers", c.PgTriggers.Values.Any(t => t.TgName == "fixture_parent_bi")),
                ("access methods", c.PgAccessMethods.Values.Any(a => a.AmName == "fixture_heap")),
                ("aggregates", c.PgAggregates.Any(a => a.AggName == "fixture_sum")),
                ("collations", c.PgCollations.Values.Any(x => x.CollName == "fixture_coll")),
                ("conversions", c.PgConversions.Values.Any(x => x.ConName == "fixture_latin1_to_utf8")),
                ("foreign tables", c.PgForeignTables.Values.Any(t => t.RelName == "fixture_remote") && c.PgOrdinaryForeignTableAttributes.Count > 0),
                ("operators", c.PgOperators.Values.Any(o => o.OprName == "===")),
                ("operator families", c.PgOpFamilies.Values.Any(o => o.OpfName == "fixture_opf")),
                ("policies", c.PgPolicies.Values.Any(p => p.PolName == "fixture_child_pol") && c.PgPolicyRoles.Values.SelectMany(r => r).Any(r => r.RoleName == "fixture_role")),
                ("sequences", c.PgSequences.Values.Any(s => s.RelName == "fixture_counter" && s.SeqIncrement == 5)),
                ("statistics", c.PgStatisticExts.Any(s => s.StxName == "fixture_parent_stats") && c.PgStatisticsTableAttributes.Count > 0),
                ("text search configurations", c.PgTsConfigs.Values.Any(x => x.CfgName == "fixture_tsconfig")),
                ("text search dictionaries", c.PgTsDicts.Values.Any(x => x.DictName == "fixture_dict")),
                ("text search parsers", c.PgTsParsers.Values.Any(x => x.PrsName == "fixture_parser")),
                ("text search templates", c.PgTsTemplates.Values.Any(x => x.TmplName == "fixture_template")),
                ("casts", c.PgCasts.Values.Any(x => x.SourceTypeName == "fixture_mood")),
                ("user mappings", c.PgUserMappings.Values.Any(x => x.UseName == "fixture_role")),
                ("tablespaces", c.PgTablespaces.Values.Any(x => x.SpcName == "fixture_space")),
                ("publications", c.PgPublications.Values.Any(x => x.PubName == "fixture_pub") && c.PgPublicationRels.Count > 0),
                ("subscriptions", c.PgSubscriptions.Values.Any(x => x.SubName == "fixture_sub" && x.SubDb == fixture.Database.Name)),
                ("event triggers", c.PgEventTriggers.Any(x => x.EvtName == "fixture_ddl_end")),
                ("extensions", c.PgExtensions.Values.Any(x => x.ExtName == "citext")),
                ("foreign data wrappers", c.PgForeignDataWrappers.Values.Any(x => x.FdwName == "fixture_fdw")),
                ("foreign servers", c.PgForeignServers.Values.Any(x => x.SrvName == "fixture_server")),
                ("schemas", c.PgNamespaces.Values.Any(x => x.NspName == "fixture")),
                ("ranges", c.PgRanges.Any(x => x.RangeName == "fixture_floatrange")),
            };

            // Asserting an empty list of the kinds not found makes a failure message show exactly
            // those names.
            Assert.Empty(kinds.Where(k => !k.Found).Select(k => k.Kind));
        }
    }
}
