/*
 * Reads metadata from an auto-suggest dictionary file, opened as a SQLite database. Both readers
 * take their connection string from GetConnectionString, which opens the file read-only and fails
 * if it does not exist. Each call opens and disposes its own connection, so no state is kept
 * between calls.
 */
using System.Data.SQLite;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
    public static class AutoSuggestUtil
    {
        /// <summary>
        /// Scans every row of table C. It keeps the value of the last row keyed "s" as the source
        /// code and of the last row keyed "t" as the target code, and ignores other keys. A key
        /// that never appears leaves its code null when it reaches the CultureCode cast.
        /// </summary>
        public static LanguagePair GetAutoSuggestDictionaryLanguagePair(string autoSuggestDictionaryFilePath)
        {
            using (SQLiteConnection sqLiteConnection = new SQLiteConnection(GetConnectionString(autoSuggestDictionaryFilePath)))
            {
                sqLiteConnection.Open();

                using (var command = new SQLiteCommand("select k, v from C", sqLiteConnection))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        string sourceCode = null;
                        string targetCode = null;

                        while (reader.Read())
                        {
                            var key = reader.GetString(0);
                            var value = reader.GetString(1);

                            if (key == "s")
                            {
                                sourceCode = value;
                            }
                            else if (key == "t")
                            {
                                targetCode = value;
                            }
                        }

                        return new LanguagePair((CultureCode)sourceCode, (CultureCode)targetCode);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the row count of table T. The starting value of -1 is overwritten by the single
        /// row that count(*) always yields.
        /// </summary>
        public static int GetAutoSuggestDictionaryWordCount(string autoSuggestDictionaryFilePath)
        {
            var count = -1;

            using (var sqLiteConnection = new SQLiteConnection(GetConnectionString(autoSuggestDictionaryFilePath)))
            {
                sqLiteConnection.Open();

                using (var command = new SQLiteCommand("select count(*) from T", sqLiteConnection))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        reader.Read();
                        count = reader.GetInt32(0);
                    }
                }
            }

            return count;
        }

        public static string GetConnectionString(string autoSuggestDictionaryFilePath)
        {
            // Backslashes become forward slashes, so C:\dict\a.db is passed as C:/dict/a.db.
            // Enlist is off, so the connection does not join an ambient System.Transactions
            // transaction.
            autoSuggestDictionaryFilePath = autoSuggestDictionaryFilePath.Replace('\\', '/');

            var connectionStringBuilder = new SQLiteConnectionStringBuilder
            {
                DataSource = autoSuggestDictionaryFilePath,
                Enlist = false,
                FailIfMissing = true,
                ReadOnly = true
            };

            return connectionStringBuilder.ConnectionString;
        }
    }
}
