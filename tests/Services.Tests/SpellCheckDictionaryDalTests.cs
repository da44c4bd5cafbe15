using System;
using System.Configuration;
using Garletor.Core.DataAccess;
using Garletor.SpellChecking.DictionaryImporter.Dal;
using Garletor.SpellChecking.NHunspell;
using Npgsql;
using Xunit;

namespace Garletor.Services.Tests
{
    /// <summary>The spell checker's dictionaries in the database, through 123's EditorDal over 120's configuration.</summary>
    public class SpellCheckDictionaryDalTests
    {
        const string ConnectionName = "Garletor.System";

        static readonly Lazy<DalConfiguration> Configuration = new Lazy<DalConfiguration>(() =>
        {
            // The data access reads its connection string from the configuration file (App.config): the server that
            // tests/Core.Tests/start-postgres.sh starts on this machine.
            var script = System.IO.Path.Combine(Garletor.Tests.Programs.Root, "tests", "Core.Tests", "start-postgres.sh");
            using (var start = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("bash", "\"" + script + "\"") { UseShellExecute = false }))
            {
                start.WaitForExit();
                Assert.True(start.ExitCode == 0, "start-postgres.sh failed: PostgreSQL is needed for this test");
            }
            var server = ConfigurationManager.ConnectionStrings[ConnectionName].ConnectionString;

            using (var connection = new NpgsqlConnection(server))
            {
                connection.Open();
                new NpgsqlCommand("CREATE SCHEMA IF NOT EXISTS ote; DROP TABLE IF EXISTS ote.\"HunspellDictionary\", ote.\"UserDictionary\";" +
                    "CREATE TABLE ote.\"HunspellDictionary\" (\"DictionaryId\" serial PRIMARY KEY, \"LanguageCode\" text, \"Affix\" bytea, \"Dictionary\" bytea);" +
                    "CREATE TABLE ote.\"UserDictionary\" (\"DictionaryId\" serial PRIMARY KEY, \"UserId\" text, \"LanguageCode\" text, \"Affix\" bytea, \"Dictionary\" bytea)",
                    connection).ExecuteNonQuery();
            }
            return new DalConfiguration(ConnectionName);
        });

        [Fact]
        public void ImportedHunspellDictionariesAreFoundByLanguage()
        {
            using (var context = Configuration.Value.CreateDBContext())
                context.Save(new HunspellDictionaryEntity { LanguageCode = "de-DE", Affix = new byte[] { 1 }, Dictionary = new byte[] { 2, 3 } });

            var dal = new EditorDal(Configuration.Value);
            Assert.True(dal.CheckDictionary("de-DE"));
            Assert.False(dal.CheckDictionary("fr-FR"));
            var german = dal.GetHunSpellDictionary("de-DE");
            Assert.Equal(new byte[] { 1 }, german.Affix);
            Assert.Equal(new byte[] { 2, 3 }, german.Dictionary);
            Assert.Null(dal.GetHunSpellDictionary("fr-FR"));
        }

        [Fact]
        public void UserDictionariesAreSavedAndFoundByUserAndLanguage()
        {
            var dal = new EditorDal(Configuration.Value);
            Assert.Null(dal.GetUserDictionary("anna", "en-US"));
            dal.SaveUserDictionary(new UserDictionaryEntity { UserId = "anna", LanguageCode = "en-US", Dictionary = new byte[] { 1 } });
            dal.SaveUserDictionary(new UserDictionaryEntity { UserId = "ben", LanguageCode = "en-US", Dictionary = new byte[] { 2 } });

            var anna = dal.GetUserDictionary("anna", "en-US");
            Assert.Equal(new byte[] { 1 }, anna.Dictionary);
            anna.Dictionary = new byte[] { 1, 4 };
            dal.SaveUserDictionary(anna);
            Assert.Equal(new byte[] { 1, 4 }, dal.GetUserDictionary("anna", "en-US").Dictionary);
            Assert.Equal(new byte[] { 2 }, dal.GetUserDictionary("ben", "en-US").Dictionary);
            Assert.Null(dal.GetUserDictionary("anna", "de-DE"));
            Assert.Null(dal.GetUserDictionary(null, "en-US"));
        }
    }
}
