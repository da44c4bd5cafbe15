/*
 * Tests EditorDal against a real PostgreSQL server whose connection string comes from an
 * environment variable. The lazily built configuration writes that string into the in-memory
 * connection-strings section under the name the data layer reads. It then drops and recreates the
 * two dictionary tables in the ote schema. Both tests share this configuration and these tables,
 * so the setup runs once per test run, on first use, and each run starts with empty tables.
 */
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
            // The data access reads its connection string from the configuration (App.config): Mono reads the file once
            // and keeps its sections writable, so the section in memory gets the server's that GARLETOR_TEST_PG names.
            var server = Environment.GetEnvironmentVariable("GARLETOR_TEST_PG");
            // Without the variable every test fails here, with a message on how to start a
            // database.
            if (string.IsNullOrEmpty(server))
                throw new InvalidOperationException("GARLETOR_TEST_PG is not set: start a database with tests/Language.Tests/postgres.sh");
            // This must happen before DalConfiguration is built, so that it reads this connection
            // string rather than the one in the file.
            ConfigurationManager.ConnectionStrings[ConnectionName].ConnectionString = server;

            using (var connection = new NpgsqlConnection(server))
            {
                connection.Open();
                // Dropping first removes rows left by earlier runs, and the serial keys give each
                // saved row a new id.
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
            // The row is saved directly through a database context rather than through EditorDal,
            // so only the reading side is under test.
            using (var context = Configuration.Value.CreateDBContext())
                context.Save(new HunspellDictionaryEntity { LanguageCode = "de-DE", Affix = new byte[] { 1 }, Dictionary = new byte[] { 2, 3 } });

            var dal = new EditorDal(Configuration.Value);
            // A language with no row gives false here and null from GetHunSpellDictionary.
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
            // This relies on the table being empty, which the one-time setup provides.
            Assert.Null(dal.GetUserDictionary("anna", "en-US"));
            dal.SaveUserDictionary(new UserDictionaryEntity { UserId = "anna", LanguageCode = "en-US", Dictionary = new byte[] { 1 } });
            dal.SaveUserDictionary(new UserDictionaryEntity { UserId = "ben", LanguageCode = "en-US", Dictionary = new byte[] { 2 } });

            var anna = dal.GetUserDictionary("anna", "en-US");
            Assert.Equal(new byte[] { 1 }, anna.Dictionary);
            // The entity that was read back is changed and saved again. The next read for that
            // user and language must show the new bytes, while the other user's row keeps its own.
            anna.Dictionary = new byte[] { 1, 4 };
            dal.SaveUserDictionary(anna);
            Assert.Equal(new byte[] { 1, 4 }, dal.GetUserDictionary("anna", "en-US").Dictionary);
            Assert.Equal(new byte[] { 2 }, dal.GetUserDictionary("ben", "en-US").Dictionary);
            Assert.Null(dal.GetUserDictionary("anna", "de-DE"));
            // A null user finds nothing instead of throwing.
            Assert.Null(dal.GetUserDictionary(null, "en-US"));
        }
    }
}
