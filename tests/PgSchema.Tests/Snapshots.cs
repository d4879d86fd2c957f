/*
 * Takes catalog snapshots of a test database, and keeps one fixture database and its snapshot for
 * a whole test class. Take falls back to default options and filter when none is given, and
 * disposes its connection once Build returns.
 */
using System;
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using Scout.DbSchema.Queries;

namespace PgSchema.Tests
{
    public static class Snapshots
    {
        public static PgCatalog Take(TestDatabase database, string schemaName = "", SnapshotOptions options = null,
            ObjectTypeFilterOptions filter = null, Func<bool> shouldCancel = null, List<string> progress = null)
        {
            using var connection = database.Open();
            // Progress messages are added only when a list is passed.
            return new CatalogBuilder(new Queries(options ?? new SnapshotOptions(), schemaName), filter ?? new ObjectTypeFilterOptions())
                .Build(connection, m => progress?.Add(m), shouldCancel);
        }
    }

    /// <summary>One fixture database and its snapshot, shared by the tests of a class.</summary>
    public sealed class FixtureSnapshot : IDisposable
    {
        public FixtureSnapshot()
        {
            Database = new TestDatabase();
            Catalog = Snapshots.Take(Database);
        }

        public TestDatabase Database { get; }

        public PgCatalog Catalog { get; }

        public void Dispose() => Database.Dispose();
    }
}
