/*
 * Checks the options around snapshot reading against the shared fixture database: the schema
 * filter, leaving partitions out, cancelling and its progress messages, per-kind filter flags,
 * query text picked by server version, trigger conditions read with an older server's query, and
 * how Query hands on errors. The version tests give Queries a fake connection that only reports a
 * version string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Comparison.Comparers;
using Npgsql;
using Scout.DbSchema.Queries;
using Xunit;

namespace PgSchema.Tests
{
    public class SnapshotRulesTests : IClassFixture<FixtureSnapshot>
    {
        private readonly FixtureSnapshot fixture;

        public SnapshotRulesTests(FixtureSnapshot fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void SchemaFilterKeepsOnlyThatSchema()
        {
            var inPublic = Snapshots.Take(fixture.Database, "public");
            var inFixture = Snapshots.Take(fixture.Database, "fixture");
            // A schema name holding an apostrophe must still give a query that runs. Nothing in
            // the fixture matches it, so the result is empty.
            var quoted = Snapshots.Take(fixture.Database, "it's");

            // None of the fixture's tables or functions is in public. Filtering on fixture keeps
            // as many as the unfiltered snapshot.
            Assert.Empty(inPublic.PgClassOrdinaryTables);
            Assert.Empty(inPublic.PgFunctions);
            Assert.Equal(fixture.Catalog.PgClassOrdinaryTables.Count, inFixture.PgClassOrdinaryTables.Count);
            Assert.Equal(fixture.Catalog.PgFunctions.Count, inFixture.PgFunctions.Count);
            Assert.Empty(quoted.PgClassIndexes);
        }

        [Fact]
        public void IgnoreTablePartitionsLeavesPartitionsOut()
        {
            var ignoring = Snapshots.Take(fixture.Database, options: new SnapshotOptions { IgnoreTablePartitions = true });

            // fixture_measure_2024 is in the full snapshot but has to vanish with
            // IgnoreTablePartitions, while fixture_measure stays.
            Assert.Contains(fixture.Catalog.PgClassOrdinaryTables.Values, t => t.RelName == "fixture_measure_2024");
            Assert.DoesNotContain(ignoring.PgClassOrdinaryTables.Values, t => t.RelName == "fixture_measure_2024");
            Assert.Contains(ignoring.PgClassOrdinaryTables.Values, t => t.RelName == "fixture_measure");
        }

        [Fact]
        public void CancelStopsReading()
        {
            var progress = new List<string>();
            var cancelledAtOnce = Snapshots.Take(fixture.Database, shouldCancel: () => true, progress: progress);
            Assert.Equal("Cancelled", progress.Last());
            Assert.Empty(cancelledAtOnce.PgCheckConstraints);

            progress.Clear();
            // Cancelling once pg_constraint is read leaves constraints filled but tables and
            // namespaces empty. This pins constraint reading before those and a cancel check
            // between steps.
            var cancelledAfterConstraints = Snapshots.Take(fixture.Database, progress: progress,
                shouldCancel: () => progress.Contains("Finished reading pg_constraint."));
            Assert.NotEmpty(cancelledAfterConstraints.PgCheckConstraints);
            Assert.Empty(cancelledAfterConstraints.PgClassOrdinaryTables);
            Assert.Empty(cancelledAfterConstraints.PgNamespaces);
        }

        [Fact]
        public void FilterOptionsSwitchKindsOff()
        {
            var onlyEnums = new ObjectTypeFilterOptions();
            // Sets every public flag to false except CompareEnums. Each property has to take a
            // bool, or SetValue throws.
            foreach (var flag in typeof(ObjectTypeFilterOptions).GetProperties())
            {
                flag.SetValue(onlyEnums, flag.Name == nameof(ObjectTypeFilterOptions.CompareEnums));
            }

            var catalog = Snapshots.Take(fixture.Database, filter: onlyEnums);

            // Exactly one enum type comes back, and even the database row is switched off by the
            // filter.
            Assert.Single(catalog.PgEnumTypes);
            Assert.Empty(catalog.PgClassOrdinaryTables);
            Assert.Empty(catalog.PgDatabases);
        }

        [Theory]
        [InlineData("15.20 (Debian 15.20-0+deb12u1)", typeof(Catalogs.PgDatabase), "0::oid as datlastsysoid")]
        [InlineData("14.9", typeof(Catalogs.PgDatabase), ",datlastsysoid")]
        [InlineData("9.5.3", typeof(Catalogs.V2.PgProc), "'u' as proparallel")]
        [InlineData("9.4.1", typeof(Catalogs.V2.PgPolicy), null)]
        [InlineData("9.6.24", typeof(Catalogs.V2.PgForeignTable), "null as partitionedBy")]
        public void QueriesFollowTheServerVersion(string serverVersion, Type rowType, string? expectedText)
        {
            // Only ServerVersion works on the fake connection, so building the query must not open
            // it or make commands. The version string may carry text after the number.
            var query = new Queries(new SnapshotOptions()).GetQueryForType(rowType, new VersionOnlyConnection(serverVersion));

            // A null expected text means no query for that version (NoOp), as for policies on
            // 9.4.1. Otherwise the text has to hold the version-specific part: for example 0::oid
            // stands in for datlastsysoid on 15.20, while 14.9 reads the column.
            Assert.Equal(expectedText == null, query.NoOp);
            if (expectedText != null)
            {
                Assert.Contains(expectedText, query.QueryText);
            }
        }

        [Fact]
        public void TriggerConditionsAreReadBareOnOlderServersToo()
        {
            // The query built for 9.6.24 runs on the live fixture server, so each condition it
            // reads has to equal what the normal snapshot read for that trigger name.
            var query = new Queries(new SnapshotOptions()).GetQueryForType(typeof(Catalogs.V2.PgTrigger), new VersionOnlyConnection("9.6.24"));
            using var connection = fixture.Database.Open();
            using var reader = new NpgsqlCommand(query.QueryText, connection).ExecuteReader();
            var conditions = new Dictionary<string, object>();
            while (reader.Read()) conditions[(string)reader["tgname"]] = reader["tgqual"];

            Assert.Equal("(old.code IS DISTINCT FROM new.code)", fixture.Catalog.PgTriggers.Values.Single(t => t.TgName == "fixture_parent_bu").TgQual);
            // The reader gives SQL null as DBNull.Value, so a null TgQual is mapped the same way.
            // ToDictionary needs trigger names to be unique across the fixture.
            Assert.Equal(fixture.Catalog.PgTriggers.Values.ToDictionary(t => t.TgName, t => (object)t.TgQual ?? DBNull.Value), conditions);
        }

        [Fact]
        public void QueryErrorsAreRethrownUnlessHandled()
        {
            var error = new InvalidOperationException("bad query");
            Exception handled = null;

            // With a handler, HandleException passes that same exception to it and does not throw.
            // Without one, it rethrows that same instance.
            new Query("SELECT", e => handled = e).HandleException(error);

            Assert.Same(error, handled);
            Assert.Same(error, Assert.Throws<InvalidOperationException>(() => new Query("SELECT", null).HandleException(error)));
        }

        /// <summary>A connection that only tells its server version.</summary>
        private class VersionOnlyConnection : DbConnection
        {
            private readonly string serverVersion;
            public VersionOnlyConnection(string serverVersion) => this.serverVersion = serverVersion;
            public override string ServerVersion => serverVersion;
            public override string ConnectionString { get; set; }
            public override string Database => string.Empty;
            public override string DataSource => string.Empty;
            /// <summary>
            /// Reports Closed and throws NotSupportedException on open, database change,
            /// transactions and commands, so any real use fails at once.
            /// </summary>
            public override ConnectionState State => ConnectionState.Closed;
            public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();
            public override void Close() { }
            public override void Open() => throw new NotSupportedException();
            protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException();
            protected override DbCommand CreateDbCommand() => throw new NotSupportedException();
        }
    }
}
