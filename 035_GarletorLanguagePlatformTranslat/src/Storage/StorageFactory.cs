using System;
using System.Collections.Generic;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// Makes the storage a container names: a database container with the npgsql provider gives
	/// the PostgreSQL storage, a file container the file (SQLite) storage. Storage options give the
	/// provider ("provider") and connection string ("connectionString") of a database container.
	/// </summary>
	internal static class StorageFactory
	{
		/// <summary>
		/// The name of the translation memory connection strings in a configuration ("tm-npgsql").
		/// </summary>
		public const string ConnectionStringName = "tm";

		public static IReadOnlyStorageAsync CreateReadOnly(Container container, ICultureMetadataManager cultureMetadataManager)
		{
			return CreateStorage(container, true, cultureMetadataManager);
		}

		public static IReadOnlyStorageAsync CreateReadOnly(Dictionary<string, string> options, ICultureMetadataManager cultureMetadataManager)
		{
			return CreateStorage(FromOptions(options), true, cultureMetadataManager);
		}

		public static IStorageAsync Create(Container container, ICultureMetadataManager cultureMetadataManager)
		{
			return CreateStorage(container, false, cultureMetadataManager);
		}

		public static IStorageAsync Create(Dictionary<string, string> options, ICultureMetadataManager cultureMetadataManager)
		{
			return CreateStorage(FromOptions(options), false, cultureMetadataManager);
		}

		private static DatabaseContainer FromOptions(Dictionary<string, string> options)
		{
			string provider, connectionString;
			if (options == null || !options.TryGetValue("provider", out provider) || !options.TryGetValue("connectionString", out connectionString))
				throw new LanguagePlatformException(ErrorCode.TMOrContainerMissing);
			return new DatabaseContainer(provider, connectionString);
		}

		private static IStorageAsync CreateStorage(Container container, bool readOnly, ICultureMetadataManager cultureMetadataManager)
		{
			if (container == null)
				throw new LanguagePlatformException(ErrorCode.TMOrContainerMissing);
			DatabaseContainer db = container as DatabaseContainer;
			if (db != null)
			{
				if (string.Equals(db.ProviderId?.Trim(), "npgsql", StringComparison.OrdinalIgnoreCase))
					return PgsqlStorage.Create(db, readOnly, cultureMetadataManager);
				throw new LanguagePlatformException(ErrorCode.ConfigurationUnknownProviderType, db.ProviderId);
			}
			FileContainer file = container as FileContainer;
			if (file != null)
				return SqliteStorage.Create(file, readOnly, cultureMetadataManager);
			throw new LanguagePlatformException(ErrorCode.ConfigurationUnknownProviderType, container.GetType().Name);
		}
	}
}
