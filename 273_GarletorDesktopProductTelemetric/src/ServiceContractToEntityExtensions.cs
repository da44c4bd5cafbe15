using System;
using Garletor.Desktop.ProductTelemetrics.Repository.Sqlite;
using Garletor.Desktop.ProductTelemetrics.Repository.Sqlite.Model;
using DataContractApplicationData = Garletor.Desktop.ProductTelemetrics.Contracts.ApplicationData;
using DataContractTmData = Garletor.Desktop.ProductTelemetrics.Contracts.TmData;

namespace Garletor.Desktop.ProductTelemetrics.Repository.Sqlite
{
	/// <summary>
	/// Defines methods for converting product telemetric engine service contracts to entity framework generated entities.
	/// </summary>
	internal static class ServiceContractToEntityExtensions
	{
		/// <summary>
		/// Converts a <see cref="Contracts.ApplicationData"/> instance to a <see cref="ApplicationData"/> entity.
		/// </summary>
		/// <param name="applicationData">The <see cref="Contracts.ApplicationData"/> instance to convert to an entity.</param>
		/// <returns>The converted <see cref="ApplicationData"/> entity.</returns>
		public static ApplicationData ToApplicationDataEntity(this DataContractApplicationData applicationData)
		{
			return new ApplicationData
				{
					name = applicationData.Name,
					version = applicationData.Version
				};
		}

		/// <summary>
		/// Converts a <see cref="Contracts.TmData"/> instance to a <see cref="TmData"/> entity.
		/// </summary>
		/// <param name="tmData">The <see cref="Contracts.TmData"/> instance to convert to an entity.</param>
		/// <returns>The converted <see cref="TmData"/> entity.</returns>
		public static TmData ToTmDataEntity(this DataContractTmData tmData)
		{
			return new TmData
			{
				ApplicationData = tmData.Application.ToApplicationDataEntity(),
				timestamp = tmData.Timestamp, 
				segment_count = tmData.SegmentCount,
				source_language = tmData.SourceLanguage,
				target_language = tmData.TargetLanguage,
				tm_provider_id = tmData.TmProviderId,
				usage_category_id = (int)tmData.UsageCategory,
				word_count = tmData.WordCount,
				user_id = tmData.UserId,
				user_ui_language = tmData.UserUILanguage
			};
		}
	}
}
