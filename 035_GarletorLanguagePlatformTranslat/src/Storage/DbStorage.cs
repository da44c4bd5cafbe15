using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// What the database storages share: the schema scripts embedded in this assembly, the version
	/// check, and the readers of the rows the storage's procedures return.
	/// </summary>
	internal abstract class DbStorage : DbStorageBase, IDisposable
	{
		protected DbStorage(ICultureMetadataManager cultureMetadataManager)
		{
			CultureMetadataManager = cultureMetadataManager;
		}

		public ICultureMetadataManager CultureMetadataManager { get; }

		/// <summary>
		/// The name of the database the storage works in; empty before it is known.
		/// </summary>
		public string ContainerName => _conn?.Database ?? string.Empty;

		/// <summary>
		/// The data versions of a stored translation memory; a server-based memory is always created
		/// with the latest.
		/// </summary>
		public enum TmDataVersion
		{
			Unknown = 0,
			Version1 = 1
		}

		public bool IsInMemoryStorage => false;

		protected virtual bool CanReportReindexRequired => false;

		public abstract Task<string> GetVersionAsync();

		public virtual bool HasFlags()
		{
			return false;
		}

		public virtual bool HasGuids()
		{
			return false;
		}

		public void ClearFuzzyCache(Container container)
		{
		}

		public virtual void Dispose()
		{
			AbortTransaction();
			_conn?.Dispose();
		}

		#region Schema scripts

		/// <summary>
		/// The text of a schema script embedded in this assembly under its full name.
		/// </summary>
		protected static string ReadSchema(string name)
		{
			using (Stream s = typeof(DbStorage).Assembly.GetManifestResourceStream(name))
			{
				if (s == null)
					throw new LanguagePlatformException(ErrorCode.EmbeddedResourceNotFound, name);
				using (StreamReader reader = new StreamReader(s))
					return reader.ReadToEnd();
			}
		}

		/// <summary>
		/// The commands of a schema script, split at lines that hold only the separator (such as GO).
		/// </summary>
		protected static string[] ReadSchemaCommands(string name, string separator)
		{
			string script = ReadSchema(name).Replace("\r\n", "\n");
			string sep = separator.Replace("\r\n", "\n").Trim('\n');
			List<string> commands = new List<string>();
			System.Text.StringBuilder current = new System.Text.StringBuilder();
			foreach (string line in script.Split('\n'))
			{
				if (line.Trim() == sep)
				{
					if (current.ToString().Trim().Length > 0)
						commands.Add(current.ToString());
					current.Clear();
					continue;
				}
				current.Append(line).Append('\n');
			}
			if (current.ToString().Trim().Length > 0)
				commands.Add(current.ToString());
			return commands.ToArray();
		}

		/// <summary>
		/// Whether the extra checking constraints of the debug schema scripts are put in.
		/// </summary>
		protected bool UseDiagnosticConstraints()
		{
			return false;
		}

		#endregion

		#region Version

		/// <summary>
		/// Checks once that the database's schema fits this software: a missing schema, an older
		/// one, or a newer one that declares itself incompatible with this version all throw.
		/// </summary>
		protected async Task CheckVersion(string currentVersion, Func<Task<string>> getCompatibleVersion)
		{
			if (_versionChecked)
				return;
			string dbVersion = await GetVersionAsync();
			if (string.IsNullOrEmpty(dbVersion))
				throw new LanguagePlatformException(ErrorCode.StorageSchemaDoesntExist);
			Version db = new Version(dbVersion);
			Version current = new Version(currentVersion);
			if (db < current)
				throw new LanguagePlatformException(ErrorCode.StorageVersionDataOutdated, dbVersion);
			if (db > current)
			{
				string compatible = await getCompatibleVersion();
				if (compatible == null || new Version(compatible) > current)
					throw new LanguagePlatformException(ErrorCode.StorageVersionDataNewer, dbVersion);
			}
			_versionChecked = true;
		}

		/// <summary>
		/// For a read-only storage: makes sure a write really is refused.
		/// </summary>
		protected async Task ApiReadOnlyTestAsync()
		{
			if (!(this is IReadOnlyStorageAsync ro) || !ro.IsReadOnly)
				return;
			bool written;
			try
			{
				await ApiReadOnlyTestInternalAsync();
				written = true;
			}
			catch (DbException)
			{
				written = false;
			}
			if (written)
				throw new LanguagePlatformException(ErrorCode.InvalidOperation, "The read-only connection accepted a write");
		}

		protected abstract Task ApiReadOnlyTestInternalAsync();

		#endregion

		#region Helpers

		protected static int GetInt32(DbDataReader reader, int ordinal)
		{
			return Convert.ToInt32(reader.GetValue(ordinal));
		}

		/// <summary>
		/// Guards the consistency of a batch row's flags.
		/// </summary>
		protected static void CheckFlags(bool condition)
		{
			if (!condition)
				throw new LanguagePlatformException(ErrorCode.InternalError, "Inconsistent import flags");
		}

		#endregion

		#region Segments

		public abstract void SerializeTuSegments(LanguagePlatform.TranslationMemory.TranslationUnit tu, TranslationUnit storageTu);

		public void DeserializeTuSegments(TranslationUnit storageTu, LanguagePlatform.TranslationMemory.TranslationUnit tu,
			CultureCode sourceCulture, CultureCode targetCulture)
		{
			tu.SourceSegment = SegmentSerialization.Load(storageTu.Source, sourceCulture);
			tu.TargetSegment = SegmentSerialization.Load(storageTu.Target, targetCulture);
			if (storageTu.SourceTokenData != null && storageTu.SourceTokenData.Length > 0)
				tu.SourceSegment.Tokens = TokenSerialization.LoadTokens(storageTu.SourceTokenData, tu.SourceSegment, CultureMetadataManager);
			if (storageTu.TargetTokenData != null && storageTu.TargetTokenData.Length > 0)
				tu.TargetSegment.Tokens = TokenSerialization.LoadTokens(storageTu.TargetTokenData, tu.TargetSegment, CultureMetadataManager);
		}

		#endregion

		#region Row readers

		/// <summary>
		/// Reads translation memories: id, guid, name, source and target language, copyright,
		/// description, settings, creation user and date, expiration date, fuzzy indexes, FGA
		/// support, data version, text context match type, id context match, and where the command reads them, the date
		/// and unit count of the last recompute of the fuzzy index statistics.
		/// </summary>
		protected async Task<List<TranslationMemory>> GetTms(DbCommand cmd)
		{
			List<TranslationMemory> result = new List<TranslationMemory>();
			using (DbDataReader r = await cmd.ExecuteReaderAsync())
			{
				while (await r.ReadAsync())
				{
					BooleanSettingsWrapper settings = new BooleanSettingsWrapper(GetInt32(r, 7));
					result.Add(new TranslationMemory
					{
						Id = GetInt32(r, 0),
						Guid = r.GetGuid(1),
						Name = r.GetString(2),
						LanguageDirection = new LanguagePair(r.GetString(3), r.GetString(4)),
						Copyright = r.IsDBNull(5) ? null : r.GetString(5),
						Description = r.IsDBNull(6) ? null : r.GetString(6),
						Recognizers = settings.Recognizers,
						TokenizerFlags = settings.TokenizerFlags,
						WordCountFlags = settings.WordCountFlags,
						CreationUser = r.IsDBNull(8) ? null : r.GetString(8),
						CreationDate = DateTime.SpecifyKind(r.GetDateTime(9), DateTimeKind.Utc),
						ExpirationDate = r.IsDBNull(10) ? null : DateTime.SpecifyKind(r.GetDateTime(10), DateTimeKind.Utc),
						FuzzyIndexes = (FuzzyIndexes)GetInt32(r, 11),
						FGASupport = (FGASupport)GetInt32(r, 12),
						DataVersion = GetInt32(r, 13),
						TextContextMatchType = (TextContextMatchType)GetInt32(r, 14),
						IdContextMatch = GetInt32(r, 15) != 0,
						LastRecomputeDate = r.FieldCount > 17 && !r.IsDBNull(16) ? DateTime.SpecifyKind(r.GetDateTime(16), DateTimeKind.Utc) : null,
						LastRecomputeSize = r.FieldCount > 17 && !r.IsDBNull(17) ? GetInt32(r, 17) : null
					});
				}
			}
			return result;
		}

		protected async Task<TranslationMemory> GetTm(DbCommand cmd)
		{
			return (await GetTms(cmd)).FirstOrDefault();
		}

		/// <summary>
		/// Reads language resources: id, guid, type, language, data (only read when asked for).
		/// </summary>
		protected async Task<List<Resource>> GetResources(DbCommand cmd, bool includeData)
		{
			List<Resource> result = new List<Resource>();
			using (DbDataReader r = await cmd.ExecuteReaderAsync())
			{
				while (await r.ReadAsync())
				{
					result.Add(new Resource(GetInt32(r, 0), r.GetGuid(1), (LanguageResourceType)GetInt32(r, 2),
						r.IsDBNull(3) ? null : r.GetString(3),
						includeData && !r.IsDBNull(4) ? (byte[])r.GetValue(4) : null));
				}
			}
			return result;
		}

		protected async Task<Resource> GetResource(DbCommand cmd, bool includeData)
		{
			return (await GetResources(cmd, includeData)).FirstOrDefault();
		}

		/// <summary>
		/// Reads one picklist value: id, guid, value.
		/// </summary>
		protected async Task<PickValue> GetPicklistValue(DbCommand cmd)
		{
			using (DbDataReader r = await cmd.ExecuteReaderAsync())
			{
				if (!await r.ReadAsync())
					return null;
				return new PickValue(GetInt32(r, 0), r.GetGuid(1), r.GetString(2));
			}
		}

		/// <summary>
		/// Reads object ids: id and guid.
		/// </summary>
		protected async Task<List<PersistentObjectToken>> GetTuIds(DbCommand cmd)
		{
			List<PersistentObjectToken> result = new List<PersistentObjectToken>();
			using (DbDataReader r = await cmd.ExecuteReaderAsync())
			{
				while (await r.ReadAsync())
					result.Add(new PersistentObjectToken(GetInt32(r, 0), r.IsDBNull(1) ? Guid.Empty : r.GetGuid(1)));
			}
			return result;
		}

		/// <summary>
		/// Reads fields (id, guid, name, type) with the first command, and the picklist values of
		/// each picklist field (id, guid, value) with the second, whose first parameter takes the
		/// field's id.
		/// </summary>
		protected async Task<List<AttributeDeclaration>> GetAttributes(DbCommand fieldsCmd, DbCommand picklistCmd, int tmId)
		{
			List<AttributeDeclaration> result = new List<AttributeDeclaration>();
			using (DbDataReader r = await fieldsCmd.ExecuteReaderAsync())
			{
				while (await r.ReadAsync())
					result.Add(new AttributeDeclaration(GetInt32(r, 0), r.GetString(2), r.GetGuid(1), (FieldValueType)GetInt32(r, 3), tmId));
			}
			foreach (AttributeDeclaration a in result)
			{
				if (a.Type != FieldValueType.SinglePicklist && a.Type != FieldValueType.MultiplePicklist)
					continue;
				picklistCmd.Parameters[0].Value = a.Id;
				using (DbDataReader r = await picklistCmd.ExecuteReaderAsync())
				{
					while (await r.ReadAsync())
						a.Picklist.Add(new PickValue(GetInt32(r, 0), r.GetGuid(1), r.GetString(2)));
				}
			}
			return result;
		}

		protected async Task<AttributeDeclaration> GetAttribute(DbCommand fieldsCmd, DbCommand picklistCmd, int tmId)
		{
			return (await GetAttributes(fieldsCmd, picklistCmd, tmId)).FirstOrDefault();
		}

		/// <summary>
		/// Reads alignment timestamps: unit id and model date.
		/// </summary>
		protected async Task<List<(int tuid, DateTime modeldate)>> GetAlignmentTimestamps(DbCommand cmd)
		{
			var result = new List<(int tuid, DateTime modeldate)>();
			using (DbDataReader r = await cmd.ExecuteReaderAsync())
			{
				while (await r.ReadAsync())
					result.Add((GetInt32(r, 0), DateTime.SpecifyKind(r.GetDateTime(1), DateTimeKind.Utc)));
			}
			return result;
		}

		/// <summary>
		/// Puts the ids returned for added fields on the fields, matched by guid, and returns the
		/// ids in the order of the fields.
		/// </summary>
		protected static List<PersistentObjectToken> SetResultsOrderAndAttributeIds(List<PersistentObjectToken> tokens, List<AttributeDeclaration> attributes)
		{
			Dictionary<Guid, PersistentObjectToken> byGuid = tokens.ToDictionary(t => t.Guid);
			List<PersistentObjectToken> result = new List<PersistentObjectToken>();
			foreach (AttributeDeclaration a in attributes)
			{
				PersistentObjectToken t;
				if (byGuid.TryGetValue(a.Guid, out t))
					a.Id = t.Id;
				result.Add(t);
			}
			return result;
		}

		/// <summary>
		/// Adds one attribute value, gathered from its rows, to its unit: the values of multiple
		/// fields come in the lists, which are cleared for the next attribute.
		/// </summary>
		protected static void SetTuAttributes(List<TranslationUnit> tus, Dictionary<int, int> tuIndex, int tuId,
			(int type, string name, int id) attribute, List<int> numericValues, List<string> stringValues, object value)
		{
			int index;
			if (tuIndex.TryGetValue(tuId, out index) && tus[index].Id == tuId)
			{
				FieldValueType type = (FieldValueType)attribute.type;
				object v;
				switch (type)
				{
					case FieldValueType.MultiplePicklist:
						v = numericValues.ToArray();
						break;
					case FieldValueType.MultipleString:
						v = stringValues.ToArray();
						break;
					default:
						v = value;
						break;
				}
				tus[index].Attributes.Add(new AttributeValue(attribute.id, type, v));
			}
			numericValues.Clear();
			stringValues.Clear();
		}

		#endregion
	}
}
