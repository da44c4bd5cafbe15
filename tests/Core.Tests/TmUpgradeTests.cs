using System;
using System.Diagnostics;
using System.IO;
using Garletor.Core.TM.Upgrade;
using Garletor.Tests;
using Npgsql;
using Xunit;

namespace Garletor.Core.Tests
{
    public class TmUpgradeTests
    {
        /// <summary>
        /// The server GARLETOR_TEST_PGSQL names, else the one start-postgres.sh starts on this machine.
        /// </summary>
        static readonly Lazy<string> ConnectionString = new Lazy<string>(() =>
        {
            var configured = Environment.GetEnvironmentVariable("GARLETOR_TEST_PGSQL");
            if (!string.IsNullOrEmpty(configured))
                return configured;
            var script = Path.Combine(Programs.Root, "tests", "Core.Tests", "start-postgres.sh");
            using (var start = Process.Start(new ProcessStartInfo("bash", "\"" + script + "\"") { UseShellExecute = false }))
            {
                start.WaitForExit();
                Assert.True(start.ExitCode == 0, "start-postgres.sh failed: PostgreSQL is needed for this test");
            }
            return "Host=localhost;Port=54329;Username=garletor;Database=garletor_tm";
        });

        static void SetVersion(string version)
        {
            using (var connection = new NpgsqlConnection(ConnectionString.Value))
            {
                connection.Open();
                new NpgsqlCommand("CREATE TABLE IF NOT EXISTS parameters (name text PRIMARY KEY, value text); DELETE FROM parameters", connection).ExecuteNonQuery();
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
            upgrader.Upgrade();
            Assert.Equal(new Version(5, 1, 0), upgrader.GetCurrentVersion());
            Assert.Throws<DatabaseUpgradeException>(() => upgrader.Upgrade(new Version(6, 0)));

            SetVersion("5.1-beta");
            Assert.Equal(new Version(5, 1, 0), upgrader.GetCurrentVersion());
            SetVersion("five");
            Assert.Throws<DatabaseUpgradeException>(() => upgrader.GetCurrentVersion());
            SetVersion(null);
            Assert.Throws<DatabaseUpgradeException>(() => upgrader.GetCurrentVersion());
        }
    }
}
