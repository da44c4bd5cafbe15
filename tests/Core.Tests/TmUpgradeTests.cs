/*
 * Tests the PostgreSQL translation memory upgrader against a running server. It reads the version
 * stored in a parameters table, stops where the upgrade scripts end, and refuses unparsable or
 * missing versions. SetVersion rewrites the table before each step, so each assertion reads the
 * value just written.
 */
using System;
using Garletor.Core.TM.Upgrade;
using Npgsql;
using Xunit;

namespace Garletor.Core.Tests
{
    public class TmUpgradeTests
    {
        /// <summary>
        /// The server GARLETOR_TEST_PG names (tests/Language.Tests/postgres.sh starts one), in a schema of its own: the
        /// translation memory tests' schema in that database has a parameters table too.
        /// </summary>
        static readonly Lazy<string> ConnectionString = new Lazy<string>(() =>
        {
            // Inside the Lazy, the variable is read, and the error raised, only when a test first
            // needs the database.
            var configured = Environment.GetEnvironmentVariable("GARLETOR_TEST_PG");
            if (string.IsNullOrEmpty(configured))
                throw new InvalidOperationException("GARLETOR_TEST_PG is not set: start a database with tests/Language.Tests/postgres.sh");
            // SearchPath makes unqualified table names resolve in tm_upgrade.
            return new NpgsqlConnectionStringBuilder(configured) { SearchPath = "tm_upgrade" }.ConnectionString;
        });

        static void SetVersion(string version)
        {
            using (var connection = new NpgsqlConnection(ConnectionString.Value))
            {
                connection.Open();
                // Creates the schema and table on first use and empties the table, so a null
                // version leaves no Version row at all.
                new NpgsqlCommand("CREATE SCHEMA IF NOT EXISTS tm_upgrade; CREATE TABLE IF NOT EXISTS parameters (name text PRIMARY KEY, value text); DELETE FROM parameters", connection).ExecuteNonQuery();
                if (version == null)
                    return;
                var insert = new NpgsqlCommand("INSERT INTO parameters (name, value) VALUES ('Version', @version)", connection);
                insert.Parameters.AddWithValue("version", version);
                insert.ExecuteNonQuery();
            }
        }

        [Fact]
        public void TheDatabaseVersionIsReadAndUpgradesStopWhereTheScriptsEnd()
        {
            SetVersion("5.1.0");
            var upgrader = new PgsqlDatabaseUpgrader(ConnectionString.Value);
            Assert.Equal(new Version(5, 1, 0), upgrader.GetCurrentVersion());
            // Upgrading with no target from 5.1.0 leaves the version unchanged, and asking for 6.0
            // throws.
            upgrader.Upgrade();
            Assert.Equal(new Version(5, 1, 0), upgrader.GetCurrentVersion());
            Assert.Throws<DatabaseUpgradeException>(() => upgrader.Upgrade(new Version(6, 0)));

            SetVersion("5.1-beta");
            // A suffix after the numeric part is ignored, and the two-part value is expected back
            // as 5.1.0.
            Assert.Equal(new Version(5, 1, 0), upgrader.GetCurrentVersion());
            SetVersion("five");
            Assert.Throws<DatabaseUpgradeException>(() => upgrader.GetCurrentVersion());
            SetVersion(null);
            Assert.Throws<DatabaseUpgradeException>(() => upgrader.GetCurrentVersion());
        }
    }
}
