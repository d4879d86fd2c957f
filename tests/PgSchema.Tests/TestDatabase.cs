/*
 * Creates a uniquely named database on the server named by the environment variable and fills it
 * from fixture.sql beside the test binaries, unless asked for an empty one. Dispose drops its
 * subscriptions and then the database. Each statement runs on its own short-lived connection.
 */
using System;
using System.IO;
using Npgsql;

namespace PgSchema.Tests
{
    /// <summary>A new database on the test server (PGSCHEMA_TEST_CONNECTION), made from fixture.sql unless asked empty; dropped on Dispose.</summary>
    public sealed class TestDatabase : IDisposable
    {
        public static string ServerConnectionString =>
            Environment.GetEnvironmentVariable("PGSCHEMA_TEST_CONNECTION")
            ?? throw new InvalidOperationException("PGSCHEMA_TEST_CONNECTION is not set: run the tests with bash tests/run.sh");

        public TestDatabase(bool withFixture = true)
        {
            // Twelve lowercase hex digits after the prefix let the name stand unquoted in CREATE
            // and DROP DATABASE.
            Name = "pgschema_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // Created through the server connection, since the new database cannot be connected to
            // before it exists.
            ExecuteOn(ServerConnectionString, $"CREATE DATABASE {Name}");
            ConnectionString = new NpgsqlConnectionStringBuilder(ServerConnectionString) { Database = Name }.ConnectionString;
            if (withFixture)
            {
                Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "fixture.sql")));
            }
        }

        public string Name { get; }

        public string ConnectionString { get; }

        public NpgsqlConnection Open()
        {
            var connection = new NpgsqlConnection(ConnectionString);
            connection.Open();
            return connection;
        }

        public void Execute(string sql) => ExecuteOn(ConnectionString, sql);

        public void Dispose()
        {
            // A subscription keeps its database from being dropped; the fixture's has no slot, so it drops without connecting.
            using (var connection = Open())
            using (var command = new NpgsqlCommand("SELECT subname FROM pg_subscription WHERE subdbid = (SELECT oid FROM pg_database WHERE datname = current_database())", connection))
            using (var reader = command.ExecuteReader())
            {
                var names = new System.Collections.Generic.List<string>();
                while (reader.Read()) names.Add(reader.GetString(0));
                // Closed before the drops, because one Npgsql connection cannot run a command
                // while a reader is open on it.
                reader.Close();
                foreach (var name in names) new NpgsqlCommand($"DROP SUBSCRIPTION \"{name}\"", connection).ExecuteNonQuery();
            }
            // Clearing the pools closes idle pooled connections to this database, and FORCE ends
            // any other sessions, so neither can block the drop.
            NpgsqlConnection.ClearAllPools();
            ExecuteOn(ServerConnectionString, $"DROP DATABASE {Name} WITH (FORCE)");
        }

        private static void ExecuteOn(string connectionString, string sql)
        {
            using var connection = new NpgsqlConnection(connectionString);
            connection.Open();
            using var command = new NpgsqlCommand(sql, connection);
            command.ExecuteNonQuery();
        }
    }
}
