/*
 * Makes sure a SQLite database file exists at the path named inside the decoded connection string,
 * then applies a one-off schema migration to it. DeployEmptyDatabase resolves the file path and
 * writes the embedded empty database there if no file is present. It then calls MigrateDatabase. A
 * static flag makes later calls in the same process return at once. MigrateDatabase logs its
 * errors instead of throwing them.
 */
using System;
using System.Data;
using System.Data.EntityClient;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using log4net;
using Garletor.Desktop.ProductTelemetrics.Repository.Sqlite.Properties;

namespace Garletor.Desktop.ProductTelemetrics.Repository.Sqlite
{
	static class DatabaseDeployer
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(DatabaseDeployer).FullName);

		#region Constants
		/// <summary>
		/// Stored as Base64 and decoded back into ASCII text each time ConnectionString is read.
		/// </summary>
		const string connectionString = "L1N5c3RlbURvbWFpbkhhc2hbc291cmNlPSJENTIzMzc0QTcxRjIxNTM5OEQ5OUIzMENBQThENEQ4RjciIHByb3ZpZGVyPVNvZnRGWC5TUUxpdGUsIFZlcnNpb249MS4wLjY2LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49ZGI5Mzc1MTBlZGJkMmVmZiIsIERhdGFTb3VyY2U9Im1ldGFkYXRhPXJlczovLy8uLi9NYWluL1Byb2R1Y3RUZWxlbWV0cmljcy5lZG14O3Byb3ZpZGVyPVN5c3RlbS5EYXRhLlNRTGl0ZTtwcm92aWRlciBjb25uZWN0aW9uIHN0cmluZz0nZGF0YSBzb3VyY2U9JHtkYXRhU291cmNlfTsgdmVyc2lvbj0zOyBkZWZhdWx0IHRpbWVvdXQ9MzA7IGZvcmVpZ24ga2V5cz10cnVlOyBjYWNoZSBzaXplPTEwMDA7IHBhZ2Ugc2l6ZT00MDk2OyBwcmFnbWEgam91cm5hbF9tb2RlPVdBTDsnIiw=";
		const string AppConfigConnectionStringId = "ProductTelemetricsEntities";
		const string ProviderConnectionStringId = "provider connection string";
		const string ProviderDataSourceStringId = "data source=";
		const string DataSourceDataDirectoryStringId = "|DataDirectory|";
		#endregion

		#region Fields
		/// <summary>
		/// Set as soon as MigrateDatabase returns, whether or not the migration succeeded.
		/// </summary>
		static bool _databaseDeployed;
		#endregion

		#region Properties
		public static string ConnectionString
		{
			get { return Encoding.ASCII.GetString(Convert.FromBase64String(connectionString)); }
		}
		#endregion

		#region Public methods

		public static void DeployEmptyDatabase()
		{
			if (_databaseDeployed)
				return;

			var databaseFilePath = ReadDatabasePathFromConnectionString();

			// An existing file is kept as it is; only the migration runs against it.
			if (!File.Exists(databaseFilePath))
			{
				Log.Info("Deploying empty database...");
				Directory.CreateDirectory(Path.GetDirectoryName(databaseFilePath));
				File.WriteAllBytes(databaseFilePath, Resources.ProductTelemetrics);
				Log.Info("Empty database deployed.");
			}
			MigrateDatabase();
			_databaseDeployed = true;
		}

		public static void MigrateDatabase()
		{
			try
			{
				// The entity builder pulls out the nested provider string, so SQLiteConnection
				// receives plain SQLite settings rather than the entity metadata.
				var builder = new EntityConnectionStringBuilder(ConnectionString);

				using (var connection = new SQLiteConnection(builder.ProviderConnectionString))
				{
					connection.Open();
					// The three statements below run in this order with no transaction around
					// them. If a later step fails after the columns were added, the next run finds
					// user_id and skips the trigger steps.
					var isMigrated = ExecuteSqlScalar(connection, DatabaseMigrationSql.CheckUserIdColumn).Contains("user_id");
					if (!isMigrated)
					{
						// Adding new columns
						ExecuteSqlNonQuery(connection, DatabaseMigrationSql.AddUserIdColumn);
						Log.Debug("New columns user_id, user_ui_language are added.");

						//Dropping an old trigger
						ExecuteSqlNonQuery(connection, DatabaseMigrationSql.DropTmDataTrigger);
						Log.Debug("Old trigger is dropped.");

						//Adding a new trigger
						ExecuteSqlNonQuery(connection, DatabaseMigrationSql.CreateTmDataTrigger);
						Log.Debug("New trigger is added.");
					}
				}
			}
			catch (Exception exception)
			{
				Log.Error("Failed to migrated DB", exception);
			}
		}

		#endregion

		#region Private methods

		private static string ExecuteSqlScalar(SQLiteConnection connection, string sql)
		{
			// Joins the values of every row, so that a column name listed by a table_info query
			// can be looked for; the first value alone is the column number.
			using (var command = new SQLiteCommand(sql, connection))
			using (var reader = command.ExecuteReader())
			{
				// For example, two rows holding 0,"id" and 1,"user_id" produce "0;id;1;user_id;".
				var values = new StringBuilder();
				while (reader.Read())
					for (var i = 0; i < reader.FieldCount; i++)
						values.Append(reader.GetValue(i)).Append(';');
				return values.ToString();
			}
		}

		private static void ExecuteSqlNonQuery(SQLiteConnection connection, string sql)
		{
			using (var command = new SQLiteCommand(sql, connection))
			{
				command.ExecuteNonQuery();
			}
		}

		private static string ReadDatabasePathFromConnectionString()
		{
			// The decoded string is read as key/value pairs, and the nested string sits under the
			// "provider connection string" key.
			var stringBuilder = new SQLiteConnectionStringBuilder(ConnectionString);
			object connectionValue;
			if (stringBuilder.TryGetValue(ProviderConnectionStringId, out connectionValue))
			{
				var providerConnectionString = connectionValue as string;
				if (!string.IsNullOrEmpty(providerConnectionString))
				{
					const string groupName = "path";
					// For "data source=|DataDirectory|\db\x.db; version=3" the path group is
					// "db\x.db". With no match, the group is empty, and Path.Combine below returns
					// just the directory.
					var match = Regex.Match(providerConnectionString, @"data source=(\|DataDirectory\|\\)?(?<" + groupName + @">[^;]+)");
					var path = match.Groups[groupName].Value;
					if (!Path.IsPathRooted(path))
					{
						// A DataDirectory value set on the AppDomain takes precedence, and the
						// application base directory is the fallback.
						var directory = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
						if (string.IsNullOrEmpty(directory))
						{
							directory = AppDomain.CurrentDomain.BaseDirectory;
						}
						path = Path.Combine(directory, path);
					}

					return path;
				}
			}

			// Reached when the key is missing or holds an empty value.
			return string.Empty;
		}

		#endregion
	}
}
