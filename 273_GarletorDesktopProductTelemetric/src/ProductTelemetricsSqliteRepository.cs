using System;
using System.Collections.Generic;
using System.Data.EntityClient;
using System.Data.SQLite;
using System.Globalization;
using log4net;
using Garletor.Desktop.ProductTelemetrics.Common;
using Garletor.Desktop.ProductTelemetrics.Contracts;
using Garletor.Desktop.ProductTelemetrics.Repository.Contracts;

namespace Garletor.Desktop.ProductTelemetrics.Repository.Sqlite
{
	/// <summary>
	/// Keeps TM usage reports in the local SQLite database that DatabaseDeployer deploys and
	/// migrates, until the synchronization has sent them on. Rows are written as the entity
	/// conversions in ServiceContractToEntityExtensions describe: each report gets its own
	/// ApplicationData row, the timestamp keeps its date and time of day and the usage category is
	/// stored by its number.
	/// </summary>
	public class ProductTelemetricsSqliteRepository : IProductTelemetricsRepository
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(ProductTelemetricsSqliteRepository).FullName);

		private const string InsertApplicationDataSql =
			"INSERT INTO ApplicationData (name, version) VALUES (@name, @version); SELECT last_insert_rowid();";

		private const string InsertTmDataSql =
			"INSERT INTO TmData (application_id, timestamp, tm_provider_id, source_language, target_language, usage_category_id, segment_count, word_count, user_id, user_ui_language) " +
			"VALUES (@application_id, @timestamp, @tm_provider_id, @source_language, @target_language, @usage_category_id, @segment_count, @word_count, @user_id, @user_ui_language);";

		private const string SelectTmDataSql =
			"SELECT t.id, t.timestamp, t.tm_provider_id, t.source_language, t.target_language, u.name, t.segment_count, t.word_count, a.name, a.version, t.user_id, t.user_ui_language " +
			"FROM TmData t JOIN ApplicationData a ON a.id = t.application_id JOIN UsageCategory u ON u.id = t.usage_category_id ORDER BY t.id;";

		private const string DeleteTmDataSql = "DELETE FROM TmData WHERE id = @id;";

		public void PersistTmData(TmData tmData)
		{
			using (var connection = OpenConnection())
			using (var transaction = connection.BeginTransaction())
			{
				long applicationId;
				using (var command = new SQLiteCommand(InsertApplicationDataSql, connection, transaction))
				{
					command.Parameters.AddWithValue("@name", tmData.Application.Name);
					command.Parameters.AddWithValue("@version", (object)tmData.Application.Version ?? DBNull.Value);
					applicationId = Convert.ToInt64(command.ExecuteScalar(), CultureInfo.InvariantCulture);
				}

				using (var command = new SQLiteCommand(InsertTmDataSql, connection, transaction))
				{
					command.Parameters.AddWithValue("@application_id", applicationId);
					command.Parameters.AddWithValue("@timestamp", tmData.Timestamp);
					command.Parameters.AddWithValue("@tm_provider_id", tmData.TmProviderId);
					command.Parameters.AddWithValue("@source_language", tmData.SourceLanguage);
					command.Parameters.AddWithValue("@target_language", tmData.TargetLanguage);
					command.Parameters.AddWithValue("@usage_category_id", (int)tmData.UsageCategory);
					command.Parameters.AddWithValue("@segment_count", tmData.SegmentCount);
					command.Parameters.AddWithValue("@word_count", tmData.WordCount);
					command.Parameters.AddWithValue("@user_id", tmData.UserId);
					command.Parameters.AddWithValue("@user_ui_language", tmData.UserUILanguage);
					command.ExecuteNonQuery();
				}

				transaction.Commit();
			}
		}

		/// <summary>
		/// Every stored report, oldest first, with this installation's instance id. A database
		/// that cannot be read is logged and gives an empty list, so a synchronization run just
		/// finds nothing to send.
		/// </summary>
		public List<ReportTmData> GetTmData()
		{
			var result = new List<ReportTmData>();
			try
			{
				var instanceId = Settings.InstanceId;
				using (var connection = OpenConnection())
				using (var command = new SQLiteCommand(SelectTmDataSql, connection))
				using (var reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						result.Add(new ReportTmData
						{
							Id = reader.GetInt64(0),
							CreationDate = reader.GetDateTime(1),
							TmProviderId = reader.GetString(2),
							SourceLanguage = reader.GetString(3),
							TargetLanguage = reader.GetString(4),
							UsageCategoryName = reader.GetString(5),
							SegmentCount = Convert.ToDecimal(reader.GetValue(6), CultureInfo.InvariantCulture),
							WordCount = Convert.ToDecimal(reader.GetValue(7), CultureInfo.InvariantCulture),
							ApplicationName = reader.GetString(8),
							ApplicationVersion = reader.IsDBNull(9) ? null : reader.GetString(9),
							InstanceId = instanceId,
							UserId = reader.GetString(10),
							UserUILanguage = reader.GetString(11)
						});
					}
				}
			}
			catch (Exception exception)
			{
				Log.Error("Failed to read TM data", exception);
				result.Clear();
			}
			return result;
		}

		/// <summary>
		/// True once the record is gone, also when it was gone before; false only when the
		/// database could not be changed, so the caller tries again later.
		/// </summary>
		public bool DeleteTmData(long tmDataId)
		{
			try
			{
				using (var connection = OpenConnection())
				using (var command = new SQLiteCommand(DeleteTmDataSql, connection))
				{
					command.Parameters.AddWithValue("@id", tmDataId);
					command.ExecuteNonQuery();
				}
				return true;
			}
			catch (Exception exception)
			{
				Log.Error(string.Format("Failed to delete TM data {0}", tmDataId), exception);
				return false;
			}
		}

		/// <summary>
		/// Deploys and migrates the database on first use, then opens it with the provider
		/// connection string the deployer uses.
		/// </summary>
		private static SQLiteConnection OpenConnection()
		{
			DatabaseDeployer.DeployEmptyDatabase();
			var builder = new EntityConnectionStringBuilder(DatabaseDeployer.ConnectionString);
			var connection = new SQLiteConnection(builder.ProviderConnectionString);
			connection.Open();
			return connection;
		}
	}
}
