using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// The storage of a file-based translation memory: the same tables as the PostgreSQL storage, in a SQLite file
	/// (System.Data.SQLite over the system's libsqlite3), written with plain SQL instead of stored procedures. The
	/// file's schema comes from the embedded Sqlite/*.sql scripts; each memory in it has its own tables, named with
	/// its id. A memory created through a container that carries a password keeps that password (hashed) for every
	/// permission level, and <see cref="GetPasswordPermissionLevel"/> checks the password a caller opens it with.
	/// </summary>
	internal partial class SqliteStorage : DbStorage, IStorageAsync, FGA.IAlignableStorageAsync
	{
		internal const string CurrentVersion = "1.0.0";

		private const string SchemaPrefix = "Garletor.LanguagePlatform.TranslationMemoryImpl.Storage.Sqlite.";

		/// <summary>
		/// How many values one command binds for a list (the ids of IN (...)).
		/// </summary>
		private const int ValuesPerCommand = 500;

		/// <summary>
		/// The container parameter that counts the writes to the language resources.
		/// </summary>
		private const string ResourcesWriteCountParameter = "ResourcesWriteCount";

		/// <summary>
		/// The permission levels that passwords open, highest first.
		/// </summary>
		private static readonly Permission[] PasswordLevels =
			{ Permission.Administrator, Permission.Maintenance, Permission.ReadWrite, Permission.ReadOnly };

		private readonly FileContainer _container;
		private DbLoggingLevel _dbLoggingLevel;

		private SqliteStorage(FileContainer container, bool readOnly, bool createFile, ICultureMetadataManager cultureMetadataManager)
			: base(cultureMetadataManager)
		{
			_container = container;
			IsReadOnly = readOnly;
			SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder
			{
				DataSource = container.Path,
				FailIfMissing = !createFile,
				ReadOnly = readOnly,
				DateTimeKind = DateTimeKind.Utc,
				Pooling = false
			};
			_conn = new SQLiteConnection(builder.ConnectionString);
		}

		/// <summary>
		/// The storage of the container's file. A missing file is created, with its schema, when the container allows
		/// it and the storage may write; otherwise it is a <see cref="StorageException"/> of
		/// <see cref="ErrorCode.StorageDataFileNotFound"/>.
		/// </summary>
		public static SqliteStorage Create(FileContainer container, bool readOnly, ICultureMetadataManager cultureMetadataManager)
		{
			if (container == null)
				throw new ArgumentNullException(nameof(container));
			if (string.IsNullOrEmpty(container.Path))
				throw new LanguagePlatformException(ErrorCode.TMOrContainerMissing);
			bool createFile = !File.Exists(container.Path);
			if (createFile && (readOnly || !container.CreateIfNotExists))
				throw new StorageException(ErrorCode.StorageDataFileNotFound, container.Path);
			SqliteStorage storage = new SqliteStorage(container, readOnly, createFile, cultureMetadataManager);
			if (createFile)
			{
				try
				{
					storage.BeginTransaction();
					storage.CreateSchemaAsync().GetAwaiter().GetResult();
					storage.CommitTransaction();
				}
				catch
				{
					storage.Dispose();
					File.Delete(container.Path);
					throw;
				}
			}
			return storage;
		}

		public bool IsReadOnly { get; }

		public bool DeleteTmRequiresEmptyTm => false;

		private SQLiteConnection SqliteConn => (SQLiteConnection)_conn;

		/// <summary>
		/// A connection, when it opens, turns foreign keys on (their cascades delete what belongs to a deleted row; the
		/// pragma has no effect within a transaction) and reports the extended result codes, which tell a unique
		/// constraint from the others.
		/// </summary>
		protected override void EnsureOpenConnection(bool beginTransaction)
		{
			lock (_connectionLock)
			{
				if (_conn.State != ConnectionState.Open)
				{
					_conn.Open();
					SqliteConn.SetExtendedResultCodes(true);
					using (SQLiteCommand cmd = new SQLiteCommand("PRAGMA foreign_keys = ON", SqliteConn))
						cmd.ExecuteNonQuery();
				}
			}
			base.EnsureOpenConnection(beginTransaction);
		}

		public override void BeginTransaction()
		{
			if (IsReadOnly)
				throw new TranslationMemoryException("Transaction attempted in read-only context");
			base.BeginTransaction();
		}

		/// <summary>
		/// The storage keeps nothing of its own to write out: its writes go to the file when the call's transaction
		/// commits.
		/// </summary>
		public void Flush()
		{
		}

		public override void SerializeTuSegments(LanguagePlatform.TranslationMemory.TranslationUnit tu, TranslationUnit storageTu)
		{
			SegmentSerialization.Save(tu.SourceSegment, storageTu.Source);
			SegmentSerialization.Save(tu.TargetSegment, storageTu.Target);
		}

		#region Logging

		/// <summary>
		/// From now on every statement the file runs goes to the trace log (the file has no log of its own).
		/// </summary>
		public void BeginLogging(DbLoggingLevel dbLoggingLevel)
		{
			if (_dbLoggingLevel == DbLoggingLevel.none && dbLoggingLevel != DbLoggingLevel.none)
				SqliteConn.Trace += OnTrace;
			else if (dbLoggingLevel == DbLoggingLevel.none)
				SqliteConn.Trace -= OnTrace;
			_dbLoggingLevel = dbLoggingLevel;
		}

		public void EndLogging()
		{
			BeginLogging(DbLoggingLevel.none);
		}

		public void FlushLog()
		{
			Trace.Flush();
		}

		private void OnTrace(object sender, TraceEventArgs e)
		{
			LogManager.Logger.LogInfo("SQLite " + _container.Path + ": " + e.Statement);
		}

		#endregion

		#region Commands

		/// <summary>
		/// A command on the storage's connection and transaction; "%%" in the text stands for the memory's id, which
		/// names its tables.
		/// </summary>
		private SQLiteCommand CreateCommand(string sql, int tmId = 0)
		{
			SQLiteCommand cmd = new SQLiteCommand(ForTm(sql, tmId));
			InitializeCommand(cmd, false);
			return cmd;
		}

		/// <summary>
		/// The text with "%%" replaced by the memory's id (none for 0).
		/// </summary>
		private static string ForTm(string sql, int tmId)
		{
			return tmId == 0 ? sql : sql.Replace("%%", tmId.ToString(CultureInfo.InvariantCulture));
		}

		private static SQLiteParameter Add(SQLiteCommand cmd, string name, object value)
		{
			return cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
		}

		/// <summary>
		/// Binds the values as parameters named after the prefix and returns them as the text of an IN list ("NULL",
		/// which matches nothing, for none).
		/// </summary>
		private static string AddList<T>(SQLiteCommand cmd, string prefix, IEnumerable<T> values)
		{
			List<string> names = new List<string>();
			foreach (T value in values)
			{
				string name = "@" + prefix + names.Count.ToString(CultureInfo.InvariantCulture);
				cmd.Parameters.AddWithValue(name, value);
				names.Add(name);
			}
			return names.Count == 0 ? "NULL" : string.Join(",", names);
		}

		private static IEnumerable<List<T>> Chunks<T>(IEnumerable<T> values)
		{
			List<T> chunk = new List<T>();
			foreach (T value in values)
			{
				chunk.Add(value);
				if (chunk.Count == ValuesPerCommand)
				{
					yield return chunk;
					chunk = new List<T>();
				}
			}
			if (chunk.Count > 0)
				yield return chunk;
		}

		private async Task<int> ExecuteAsync(string sql, int tmId, params (string name, object value)[] parameters)
		{
			using (SQLiteCommand cmd = CreateCommand(sql, tmId))
			{
				foreach ((string name, object value) in parameters)
					Add(cmd, name, value);
				return await cmd.ExecuteNonQueryAsync();
			}
		}

		private async Task<object> ScalarAsync(string sql, int tmId, params (string name, object value)[] parameters)
		{
			using (SQLiteCommand cmd = CreateCommand(sql, tmId))
			{
				foreach ((string name, object value) in parameters)
					Add(cmd, name, value);
				object result = await cmd.ExecuteScalarAsync();
				return result == DBNull.Value ? null : result;
			}
		}

		private long LastInsertRowId => SqliteConn.LastInsertRowId;

		private static bool IsUniqueConstraintException(SQLiteException e)
		{
			return e.ResultCode == SQLiteErrorCode.Constraint_Unique || e.ResultCode == SQLiteErrorCode.Constraint_PrimaryKey;
		}

		private static DateTime? NullableDate(DbDataReader r, int ordinal)
		{
			return r.IsDBNull(ordinal) ? null : DateTime.SpecifyKind(r.GetDateTime(ordinal), DateTimeKind.Utc);
		}

		private static byte[] Bytes(DbDataReader r, int ordinal)
		{
			return r.IsDBNull(ordinal) ? null : (byte[])r.GetValue(ordinal);
		}

		private static string GetText(DbDataReader r, int ordinal)
		{
			return r.IsDBNull(ordinal) ? null : r.GetString(ordinal);
		}

		private static long GetInt64(DbDataReader r, int ordinal)
		{
			return Convert.ToInt64(r.GetValue(ordinal));
		}

		#endregion

		#region Schema and version

		private static string TmSchemaSql => ReadSchema(SchemaPrefix + "CreateTMSchemaSqlite.sql");

		public Task CreateSchemaAsync(Container container)
		{
			return CreateSchemaAsync();
		}

		public async Task CreateSchemaAsync()
		{
			using (new ConnectionScope(this))
			{
				await ExecuteAsync(ReadSchema(SchemaPrefix + "CreateSchemaSqlite.sql"), 0);
				await SetParameterAsync("VERSION", CurrentVersion);
			}
		}

		public async Task<bool> SchemaExistsAsync()
		{
			using (new ConnectionScope(this))
			{
				return Convert.ToInt32(await ScalarAsync("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = 'translation_memories'", 0)) > 0;
			}
		}

		/// <summary>
		/// Drops every memory's tables and then the file's own.
		/// </summary>
		public async Task DropSchemaAsync()
		{
			using (new ConnectionScope(this))
			{
				if (await SchemaExistsAsync())
				{
					foreach (TranslationMemory tm in await ReadTmsAsync(null, null))
					{
						await DeleteTm(tm.Id, false);
						await DeleteTmSchemaAsync(tm.Id);
					}
				}
				await ExecuteAsync(ReadSchema(SchemaPrefix + "DropSchemaSqlite.sql"), 0);
			}
		}

		public override async Task<string> GetVersionAsync()
		{
			using (new ConnectionScope(this))
			{
				if (!await SchemaExistsAsync())
					return null;
				return await GetParameterAsync("VERSION");
			}
		}

		private Task CheckVersion()
		{
			return CheckVersion(CurrentVersion, () => GetParameterAsync("CompatibleVersion"));
		}

		protected override Task ApiReadOnlyTestInternalAsync()
		{
			return SetParameterAsync("test", "anything");
		}

		#endregion

		#region Parameters

		public Task<string> GetParameterAsync(string name)
		{
			return GetParameterInternal(0, name);
		}

		public Task<string> GetParameterAsync(int tmId, string parameter)
		{
			return GetParameterInternal(tmId, parameter);
		}

		private async Task<string> GetParameterInternal(int tmId, string name)
		{
			using (new ConnectionScope(this))
			{
				object value = await ScalarAsync("SELECT value FROM parameters WHERE tm_id = @tm_id AND name = @name", 0,
					("@tm_id", tmId), ("@name", name));
				return value?.ToString();
			}
		}

		public Task SetParameterAsync(string name, string value)
		{
			return SetParameterInternal(0, name, value);
		}

		public Task SetParameterAsync(int tmId, string parameter, string value)
		{
			return SetParameterInternal(tmId, parameter, value);
		}

		/// <summary>
		/// An empty value clears the parameter, so that its default applies again.
		/// </summary>
		private async Task SetParameterInternal(int tmId, string name, string value)
		{
			using (new ConnectionScope(this))
			{
				if (string.IsNullOrEmpty(value))
					await ExecuteAsync("DELETE FROM parameters WHERE tm_id = @tm_id AND name = @name", 0, ("@tm_id", tmId), ("@name", name));
				else
					await ExecuteAsync("INSERT INTO parameters (tm_id, name, value) VALUES (@tm_id, @name, @value) "
						+ "ON CONFLICT (tm_id, name) DO UPDATE SET value = excluded.value", 0, ("@tm_id", tmId), ("@name", name), ("@value", value));
			}
		}

		#endregion

		#region Passwords

		private static string PasswordParameter(Permission level)
		{
			return level + "Password";
		}

		/// <summary>
		/// The form a password is kept in: the SHA-256 hash of the memory's guid and the password.
		/// </summary>
		private static string HashPassword(Guid tmGuid, string password)
		{
			using (SHA256 sha = SHA256.Create())
				return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(tmGuid.ToString("N") + password)));
		}

		/// <summary>
		/// Keeps the password for every permission level of the memory.
		/// </summary>
		private async Task SetPasswordsAsync(TranslationMemory tm, string password)
		{
			foreach (Permission level in PasswordLevels)
				await SetParameterInternal(tm.Id, PasswordParameter(level), HashPassword(tm.Guid, password));
		}

		/// <summary>
		/// Keeps <paramref name="password"/> as the password of one permission level of the memory; an empty password
		/// takes the level's password away.
		/// </summary>
		public async Task SetPasswordAsync(PersistentObjectToken tmId, Permission level, string password)
		{
			TranslationMemory tm = await GetTmAsync(tmId.Id);
			if (tm == null)
				throw new LanguagePlatformException(ErrorCode.TMNotFound, tmId.ToString());
			await SetParameterInternal(tm.Id, PasswordParameter(level), string.IsNullOrEmpty(password) ? null : HashPassword(tm.Guid, password));
		}

		/// <summary>
		/// Whether the memory keeps a password for the permission level.
		/// </summary>
		public bool HasPassword(PersistentObjectToken tmId, Permission level)
		{
			return GetParameterInternal(tmId.Id, PasswordParameter(level)).GetAwaiter().GetResult() != null;
		}

		/// <summary>
		/// What the password opens in the memory: full access when the memory keeps no passwords, else the highest
		/// level whose password it is, and nothing for any other password.
		/// </summary>
		public Permission GetPasswordPermissionLevel(PersistentObjectToken tmId, string password)
		{
			TranslationMemory tm = GetTmAsync(tmId.Id).GetAwaiter().GetResult();
			if (tm == null)
				throw new LanguagePlatformException(ErrorCode.TMNotFound, tmId.ToString());
			bool protectedLevel = false;
			string hash = HashPassword(tm.Guid, password ?? string.Empty);
			foreach (Permission level in PasswordLevels)
			{
				string stored = GetParameterInternal(tm.Id, PasswordParameter(level)).GetAwaiter().GetResult();
				if (stored == null)
					continue;
				if (stored == hash)
					return level;
				protectedLevel = true;
			}
			return protectedLevel ? Permission.None : Permission.Administrator;
		}

		#endregion

		#region Translation memories

		private const string TmColumns = "id, guid, name, source_language, target_language, copyright, description, settings, creation_user, "
			+ "creation_date, expiration_date, fuzzy_indexes, fga_support, data_version, text_context_match_type, id_context_match, "
			+ "last_recompute_date, last_recompute_size";

		private async Task<List<TranslationMemory>> ReadTmsAsync(string where, params (string name, object value)[] parameters)
		{
			using (new ConnectionScope(this))
			using (SQLiteCommand cmd = CreateCommand("SELECT " + TmColumns + " FROM translation_memories" + (where == null ? string.Empty : " WHERE " + where) + " ORDER BY id"))
			{
				foreach ((string name, object value) in parameters ?? new (string, object)[0])
					Add(cmd, name, value);
				return await GetTms(cmd);
			}
		}

		public async Task<TranslationMemory> GetTmAsync(int id)
		{
			await CheckVersion();
			return (await ReadTmsAsync("id = @id", ("@id", id))).FirstOrDefault();
		}

		public async Task<TranslationMemory> GetTmAsync(string name)
		{
			await CheckVersion();
			return (await ReadTmsAsync("name = @name", ("@name", name))).FirstOrDefault();
		}

		public async Task<List<TranslationMemory>> GetTmsAsync()
		{
			await CheckVersion();
			await ApiReadOnlyTestAsync();
			return await ReadTmsAsync(null, null);
		}

		public Task<List<TranslationMemory>> GetTMsByResourceIdAsync(int resourceId)
		{
			return ReadTmsAsync("id IN (SELECT tm_id FROM tm_resources WHERE resource_id = @resource_id)", ("@resource_id", resourceId));
		}

		/// <summary>
		/// Adds the memory and its tables; false when the file holds a memory of that name or guid already.
		/// </summary>
		public async Task<bool> AddTmAsync(TranslationMemory tm)
		{
			await CheckVersion();
			if (tm.TextContextMatchType == TextContextMatchType.None)
				throw new ArgumentException("TextContextMatchType must be specified", nameof(tm));
			if (tm.DataVersion != 1)
				throw new ArgumentException("A translation memory must always be created using the latest DataVersion", nameof(tm));
			BooleanSettingsWrapper settings = new BooleanSettingsWrapper(tm.Recognizers, tm.TokenizerFlags, tm.WordCountFlags);
			using (new ConnectionScope(this))
			{
				try
				{
					await ExecuteAsync("INSERT INTO translation_memories (guid, name, source_language, target_language, copyright, description, "
						+ "settings, creation_user, creation_date, expiration_date, fuzzy_indexes, fga_support, data_version, text_context_match_type, "
						+ "id_context_match) VALUES (@guid, @name, @src_lang, @trg_lang, @copyright, @description, @settings, @cru, @crd, @expd, "
						+ "@fuzzy_indexes, @fga_support, @data_version, @text_context_match_type, @id_context_match)", 0,
						("@guid", tm.Guid), ("@name", tm.Name), ("@src_lang", tm.LanguageDirection.SourceCultureName),
						("@trg_lang", tm.LanguageDirection.TargetCultureName), ("@copyright", tm.Copyright), ("@description", tm.Description),
						("@settings", settings.DbSettingsValue), ("@cru", tm.CreationUser), ("@crd", Normalize(tm.CreationDate)),
						("@expd", tm.ExpirationDate.HasValue ? Normalize(tm.ExpirationDate.Value) : null), ("@fuzzy_indexes", (int)tm.FuzzyIndexes),
						("@fga_support", (int)tm.FGASupport), ("@data_version", 1), ("@text_context_match_type", (int)tm.TextContextMatchType),
						("@id_context_match", tm.IdContextMatch ? 1 : 0));
				}
				catch (SQLiteException e) when (IsUniqueConstraintException(e))
				{
					return false;
				}
				tm.Id = (int)LastInsertRowId;
				await CreateTmSchema(tm.Id);
				if (!string.IsNullOrEmpty(_container.Password))
					await SetPasswordsAsync(tm, _container.Password);
				return true;
			}
		}

		public async Task CreateTmSchema(TranslationMemory tm)
		{
			await CheckVersion();
			await CreateTmSchema(tm.Id);
		}

		private async Task CreateTmSchema(int tmId)
		{
			using (new ConnectionScope(this))
				await ExecuteAsync(TmSchemaSql, tmId);
		}

		public async Task<bool> UpdateTmAsync(TranslationMemory tm)
		{
			BooleanSettingsWrapper settings = new BooleanSettingsWrapper(tm.Recognizers, tm.TokenizerFlags, tm.WordCountFlags);
			if (tm.DataVersion < 0)
				tm.DataVersion = 1;
			using (new ConnectionScope(this))
			{
				return await ExecuteAsync("UPDATE translation_memories SET guid = @guid, name = @name, source_language = @src_lang, "
					+ "target_language = @trg_lang, copyright = @copyright, description = @description, settings = @settings, creation_user = @cru, "
					+ "creation_date = @crd, expiration_date = @expd, fuzzy_indexes = @fuzzy_indexes, fga_support = @fga_support, "
					+ "data_version = @data_version WHERE id = @id", 0,
					("@id", tm.Id), ("@guid", tm.Guid), ("@name", tm.Name), ("@src_lang", tm.LanguageDirection.SourceCultureName),
					("@trg_lang", tm.LanguageDirection.TargetCultureName), ("@copyright", tm.Copyright), ("@description", tm.Description),
					("@settings", settings.DbSettingsValue), ("@cru", tm.CreationUser), ("@crd", Normalize(tm.CreationDate)),
					("@expd", tm.ExpirationDate.HasValue ? Normalize(tm.ExpirationDate.Value) : null), ("@fuzzy_indexes", (int)tm.FuzzyIndexes),
					("@fga_support", (int)tm.FGASupport), ("@data_version", tm.DataVersion)) > 0;
			}
		}

		public Task<bool> DeleteTmAsync(int key)
		{
			return DeleteTm(key, true);
		}

		/// <summary>
		/// Drops the memory's tables and deletes its parameters and its row.
		/// </summary>
		private async Task<bool> DeleteTm(int key, bool checkVersion)
		{
			if (checkVersion)
				await CheckVersion();
			using (new ConnectionScope(this))
			{
				await DeleteTmSchemaAsync(key);
				await ExecuteAsync("DELETE FROM parameters WHERE tm_id = @id", 0, ("@id", key));
				return await ExecuteAsync("DELETE FROM translation_memories WHERE id = @id", 0, ("@id", key)) > 0;
			}
		}

		/// <summary>
		/// Drops the tables of the memory (their names end in _id) and reports each.
		/// </summary>
		public async Task<IReadOnlyCollection<(string, string)>> DeleteTmSchemaAsync(int key)
		{
			List<(string, string)> removed = new List<(string, string)>();
			using (new ConnectionScope(this))
			{
				List<string> tables = new List<string>();
				using (SQLiteCommand cmd = CreateCommand("SELECT name FROM sqlite_master WHERE type = 'table' AND name LIKE @suffix ESCAPE '\\'"))
				{
					Add(cmd, "@suffix", "%\\_" + key.ToString(CultureInfo.InvariantCulture));
					using (DbDataReader r = await cmd.ExecuteReaderAsync())
						while (await r.ReadAsync())
							tables.Add(r.GetString(0));
				}
				// The units and fields go last: the other tables refer to them.
				foreach (string table in tables.OrderBy(t => t.StartsWith("translation_units_", StringComparison.Ordinal) || t.StartsWith("attributes_", StringComparison.Ordinal)))
				{
					await ExecuteAsync("DROP TABLE IF EXISTS \"" + table.Replace("\"", "\"\"") + "\"", 0);
					removed.Add((table, "table"));
				}
			}
			return removed;
		}

		/// <summary>
		/// Drops the tables of memories that are no longer in the file.
		/// </summary>
		public async Task<IReadOnlyCollection<(string, string)>> CleanupSchemaAsync()
		{
			List<(string, string)> removed = new List<(string, string)>();
			using (new ConnectionScope(this))
			{
				List<int> orphans = new List<int>();
				using (SQLiteCommand cmd = CreateCommand("SELECT name FROM sqlite_master WHERE type = 'table' AND name LIKE 'translation\\_units\\_%' ESCAPE '\\'"))
				using (DbDataReader r = await cmd.ExecuteReaderAsync())
				{
					while (await r.ReadAsync())
					{
						int id;
						if (int.TryParse(r.GetString(0).Substring("translation_units_".Length), NumberStyles.None, CultureInfo.InvariantCulture, out id))
							orphans.Add(id);
					}
				}
				foreach (int id in orphans)
				{
					if (await ScalarAsync("SELECT id FROM translation_memories WHERE id = @id", 0, ("@id", id)) == null)
						removed.AddRange(await DeleteTmSchemaAsync(id));
				}
			}
			return removed;
		}

		public async Task RecomputeFrequenciesAsync(int tmId)
		{
			using (new ConnectionScope(this))
			{
				await ExecuteAsync("UPDATE translation_memories SET last_recompute_date = @now, "
					+ "last_recompute_size = (SELECT COUNT(*) FROM translation_units_%%) WHERE id = @id", tmId,
					("@now", Normalize(DateTime.UtcNow)), ("@id", tmId));
			}
		}

		#endregion

		#region Language resources

		private async Task<List<Resource>> ReadResourcesAsync(bool includeData, string where, params (string name, object value)[] parameters)
		{
			using (new ConnectionScope(this))
			using (SQLiteCommand cmd = CreateCommand("SELECT id, guid, type, language, " + (includeData ? "data" : "NULL") + " FROM resources"
				+ (where == null ? string.Empty : " WHERE " + where) + " ORDER BY id"))
			{
				foreach ((string name, object value) in parameters ?? new (string, object)[0])
					Add(cmd, name, value);
				return await GetResources(cmd, includeData);
			}
		}

		public async Task<List<Resource>> GetResourcesAsync(bool includeData)
		{
			await CheckVersion();
			return await ReadResourcesAsync(includeData, null, null);
		}

		public async Task<List<Resource>> GetResourcesAsync(int tmId, bool includeData)
		{
			await CheckVersion();
			return await ReadResourcesAsync(includeData, "id IN (SELECT resource_id FROM tm_resources WHERE tm_id = @tm_id)", ("@tm_id", tmId));
		}

		public async Task<Resource> GetResourceAsync(int key, bool includeData)
		{
			await CheckVersion();
			return (await ReadResourcesAsync(includeData, "id = @id", ("@id", key))).FirstOrDefault();
		}

		/// <summary>
		/// How often the language resources were written (added, changed, deleted, attached, detached).
		/// </summary>
		public async Task<int> GetResourcesWriteCountAsync()
		{
			int count;
			return int.TryParse(await GetParameterAsync(ResourcesWriteCountParameter), NumberStyles.Integer, CultureInfo.InvariantCulture, out count) ? count : 0;
		}

		private async Task CountResourcesWriteAsync()
		{
			await SetParameterAsync(ResourcesWriteCountParameter, (await GetResourcesWriteCountAsync() + 1).ToString(CultureInfo.InvariantCulture));
		}

		public async Task<bool> AddResourceAsync(Resource resource)
		{
			await CheckVersion();
			using (new ConnectionScope(this))
			{
				try
				{
					await ExecuteAsync("INSERT INTO resources (guid, type, language, data) VALUES (@guid, @type, @language, @data)", 0,
						("@guid", resource.Guid), ("@type", (int)resource.Type), ("@language", resource.Language), ("@data", resource.Data));
				}
				catch (SQLiteException e) when (IsUniqueConstraintException(e))
				{
					return false;
				}
				resource.Id = (int)LastInsertRowId;
				await CountResourcesWriteAsync();
				return true;
			}
		}

		public async Task<bool> UpdateResourceAsync(Resource resource)
		{
			using (new ConnectionScope(this))
			{
				bool updated = await ExecuteAsync("UPDATE resources SET data = @data WHERE id = @id", 0, ("@id", resource.Id), ("@data", resource.Data)) > 0;
				if (updated)
					await CountResourcesWriteAsync();
				return updated;
			}
		}

		public async Task<bool> DeleteResourceAsync(int key)
		{
			using (new ConnectionScope(this))
			{
				bool deleted = await ExecuteAsync("DELETE FROM resources WHERE id = @id", 0, ("@id", key)) > 0;
				if (deleted)
					await CountResourcesWriteAsync();
				return deleted;
			}
		}

		public async Task<bool> AttachTmResourceAsync(int tmId, int resourceId)
		{
			using (new ConnectionScope(this))
			{
				try
				{
					await ExecuteAsync("INSERT INTO tm_resources (tm_id, resource_id) VALUES (@tm_id, @resource_id)", 0,
						("@tm_id", tmId), ("@resource_id", resourceId));
				}
				catch (SQLiteException e) when (IsUniqueConstraintException(e))
				{
					return false;
				}
				await CountResourcesWriteAsync();
				return true;
			}
		}

		public async Task<bool> DetachTmResourceAsync(int tmId, int resourceId)
		{
			using (new ConnectionScope(this))
			{
				bool detached = await ExecuteAsync("DELETE FROM tm_resources WHERE tm_id = @tm_id AND resource_id = @resource_id", 0,
					("@tm_id", tmId), ("@resource_id", resourceId)) > 0;
				if (detached)
					await CountResourcesWriteAsync();
				return detached;
			}
		}

		#endregion
	}
}
