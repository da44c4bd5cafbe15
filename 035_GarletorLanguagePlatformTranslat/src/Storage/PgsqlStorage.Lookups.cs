/*
 * Runs the PostgreSQL storage's read-side lookups. Each public method opens a ConnectionScope,
 * builds a stored-procedure command through CreateCommand (procedure names with "%%" are created
 * together with a TM id), binds typed parameters, and reads a scalar, a row reader or output array
 * parameters. Full translation units come back through output parameters: AddOutputParms registers
 * them, and PgsqlGetTUs runs the procedure and passes the nine arrays to the tuple overload.
 * Several entry points await CheckVersion before touching the database. Column maps for
 * reader-based TU reads are cached per context string in a static dictionary, guarded by a lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Npgsql;
using NpgsqlTypes;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryImpl.FGA;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// Storage backend for Postgres SQL based TM storage
	/// </summary>
	/// <remarks>This storage type provides full FGA support</remarks>
	internal partial class PgsqlStorage : DbStorage, IStorageAsync, IReadOnlyStorageAsync, IDisposable, IAlignableStorageAsync, IReadOnlyAlignableStorageAsync
	{
		/// <summary>
		/// Groups rows into id sets by hash. Only consecutive rows are compared, so this relies on
		/// the procedure returning rows with equal hashes next to each other. A group is reported
		/// only if some member's signature hash is null or differs from currentSigHash. Example
		/// with currentSigHash 5: rows (1,h1,5),(2,h1,5),(3,h2,null) give [[3]], because group h1
		/// matches entirely. When currentSigHash is null, every non-empty group is reported, since
		/// the lifted != on a null operand is true.
		/// </summary>
		public async Task<List<int[]>> GetDuplicateSegmentHashesAsync(int tmId, bool target, long? currentSigHash)
		{
			await CheckVersion();

			List<int[]> result = new List<int[]>();

			// A null value means no row has been read yet, so the first row always opens a group
			// whatever previousHash holds.
			Dictionary<int, long?> idsForThisHash = null;
			long previousHash = -1;

			using (new ConnectionScope(this))
			{
				using (NpgsqlCommand cmd = CreateCommand("get_dup_seg_hashes_%%", tmId, true))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					// A missing signature hash is sent as SQL NULL rather than as a number.
					cmd.Parameters.Add("par_sig_hash", NpgsqlDbType.Bigint).Value = currentSigHash.HasValue ? currentSigHash.Value : DBNull.Value;
					cmd.Parameters.Add("par_target", NpgsqlDbType.Integer).Value = target ? 1 : 0;
					using (DbDataReader r = await cmd.ExecuteReaderAsync())
					{
						while (await r.ReadAsync())
						{
							int id = r.GetInt32(0);
							long hash = r.GetInt64(1);
							long? sighash = null;
							if (!await r.IsDBNullAsync(2))
								sighash = r.GetInt64(2);

							// A change of hash closes the previous group and applies the report
							// rule before the new group starts.
							if (idsForThisHash == null ||
							    hash != previousHash)
							{
								if (idsForThisHash != null)
								{
									if (idsForThisHash.Values.Any(x => !x.HasValue || x.Value != currentSigHash))
										result.Add(idsForThisHash.Keys.ToArray());
								}
								idsForThisHash = new Dictionary<int, long?>();
								previousHash = hash;
							}
							// Dictionary.Add throws if the same id shows up twice within one hash
							// group.
							idsForThisHash.Add(id, sighash);
						}
					}
				}
			}
			// The loop only closes a group when the hash changes, so the last group is checked and
			// flushed here.
			if (idsForThisHash != null && idsForThisHash.Values.Any(x => !x.HasValue || x.Value != currentSigHash))
				result.Add(idsForThisHash.Keys.ToArray());

			return result;
		}

		/// <summary>
		/// Sends the ids as one integer array. The results arrive in the output parameters
		/// registered by AddOutputParms, which must be in place before PgsqlGetTUs reads them by
		/// name. No sort direction is requested.
		/// </summary>
		public async Task<List<TranslationUnit>> GetFullTusByIdsAsync(FieldDefinitions fd, int tmId, HashSet<int> tuIds)
		{
			using (new ConnectionScope(this))
			{
				using (NpgsqlCommand retrievalCmd = CreateCommand("get_full_tus_by_ids3_%%", tmId))
				{
					retrievalCmd.CommandType = CommandType.StoredProcedure;
					retrievalCmd.Parameters.AddWithValue("par_tu_ids", tuIds.ToArray());
					AddOutputParms(retrievalCmd);
					return await PgsqlGetTUs(fd, null, tmId, retrievalCmd);
				}
			}
		}

		/// <summary>
		/// Without FGA support the pair count is 0. Otherwise every TU counts as one pair.
		/// </summary>
		public async Task<int> GetPairCountAsync(int tmId)
		{
			if (!await HasFgaSupport(tmId))
				return 0;
			return await GetTuCountAsync(tmId);
		}

		/// <summary>
		/// Omits par_tm_id altogether when tmId is null, so the same procedure serves both
		/// TM-scoped and global lookups. A DBNull scalar becomes a null string.
		/// </summary>
		private async Task<string> GetParameterInternal(int? tmId, string parameter)
		{
			using (new ConnectionScope(this))
			{
				using (NpgsqlCommand cmd = CreateCommand("get_parameter"))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.Add("par_name", NpgsqlDbType.Varchar).Value = parameter;
					if (tmId != null)
						cmd.Parameters.Add("par_tm_id", NpgsqlDbType.Integer).Value = tmId.Value;
					object val = await cmd.ExecuteScalarAsync();
					if (val == DBNull.Value)
						return null;
					return val.ToString();
				}
			}
		}
		public Task<string> GetParameterAsync(int tmId, string parameter)
		{
			return GetParameterInternal(tmId, parameter);
		}
		public Task<string> GetParameterAsync(string name)
		{
			return GetParameterInternal(null, name);
		}
		/// <summary>
		/// Looks up a picklist value by key in the TM-specific picklist procedure. Reading the
		/// value is left to GetPicklistValue.
		/// </summary>
		public async Task<PickValue> GetPicklistValueAsync(int tmId, int key)
		{
			using (new ConnectionScope(this))
			{
				using (NpgsqlCommand cmd = CreateCommand("get_attribute_picklist_%%", tmId))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.Add("par_id", NpgsqlDbType.Integer).Value = key;
					return await GetPicklistValue(cmd);
				}
			}
		}

		/// <summary>
		/// Returns 0 for TMs without FGA support without querying. The model date goes through
		/// Normalize before it is bound as timestamptz.
		/// </summary>
		public async Task<int> GetPostdatedTranslationUnitCountAsync(int tmId, DateTime modelDate)
		{
			if (!await HasFgaSupport(tmId))
				return 0;

			using (new ConnectionScope(this))
			{
				using (NpgsqlCommand cmd = CreateCommand("get_postdated_tu_count2_%%", tmId))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.Add("par_dateval", NpgsqlDbType.TimestampTz).Value = Normalize(modelDate);
					return Convert.ToInt32(await cmd.ExecuteScalarAsync());
				}
			}
		}

		/// <summary>
		/// Returns true when the procedure's count is positive and false otherwise. This method
		/// never returns null.
		/// </summary>
		public async Task<bool?> GetReindexRequiredAsync(int tmId, long currentSignatureHash)
		{
			using (new ConnectionScope(this))
			{
				using (NpgsqlCommand cmd = CreateCommand("get_reindex_required_%%", tmId))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.Add("par_sig_hash", NpgsqlDbType.Bigint).Value = currentSignatureHash;
					object val = await cmd.ExecuteScalarAsync();
					return Convert.ToInt32(val) > 0;
				}
			}
		}

		/// <summary>
		/// Uses the same get_resources procedure as the list overloads. Here par_id is set, and
		/// GetResource reads the single result.
		/// </summary>
		public async Task<Resource> GetResourceAsync(int key, bool includeData)
		{
			await CheckVersion();
			using (new ConnectionScope(this))
			{
				using (NpgsqlCommand cmd = CreateCommand("get_resources"))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.Add("par_id", NpgsqlDbType.Integer).Value = key;
					return await GetResource(cmd, includeData);
				}
			}
		}
		/// <summary>
		/// Sends no parameters to get_resources. The other overloads set par_id or par_tm_id.
		/// </summary>
		public async Task<List<Resource>> GetResourcesAsync(bool includeData)
		{
			await CheckVersion();
			using (new ConnectionScope(this))
			{
				using (NpgsqlCommand cmd = CreateCommand("get_resources"))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					return await GetResources(cmd, includeData);
				}
			}
		}

		/// <summary>
		/// Same as the parameterless overload, but with par_tm_id bound to the given TM.
		/// </summary>
		public async Task<List<Resource>> GetResourcesAsync(int tmId, bool includeData)
		{
			await CheckVersion();
			using (new ConnectionScope(this))
			{
				using (NpgsqlCommand cmd = CreateCommand("get_resources"))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.Add("par_tm_id", NpgsqlDbType.Integer).Value = tmId;
					return await GetResources(cmd, includeData);
				}
			}
		}

		public Task<int> GetResourcesWriteCountAsync()
		{
			// not supported for PGSQL tms
			return Task.FromResult(-1);
		}

		/// <summary>
		/// Looks up by id through get_tms2. The name overload binds par_name on the same procedure
		/// instead.
		/// </summary>
		public async Task<TranslationMemory> GetTmAsync(int id)
		{
			await CheckVersion();
			using (new ConnectionScope(this))
			{
				using (NpgsqlCommand cmd = CreateCommand("get_tms2"))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.Add("par_id", NpgsqlDbType.Integer).Value = id;
					return await GetTm(cmd);
				}
			}
		}

		public async Task<TranslationMemory> GetTmAsync(string name)
		{
			await CheckVersion();
			using (new ConnectionScope(this))
			{
				using (NpgsqlCommand cmd = CreateCommand("get_tms2"))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.Add("par_name", NpgsqlDbType.Varchar).Value = name;
					return await GetTm(cmd);
				}
			}
		}

		/// <summary>
		/// The read-only probe tries a write by setting a parameter named "test".
		/// </summary>
		protected override Task ApiReadOnlyTestInternalAsync()
		{
			return SetParameterAsync("test", "anything");
		}

		/// <summary>
		/// Order matters here: the schema version is checked first, then the read-only probe runs,
		/// and only then are the TMs listed.
		/// </summary>
		public async Task<List<TranslationMemory>> GetTmsAsync()
		{
			await CheckVersion();
			await ApiReadOnlyTestAsync();

			using (new ConnectionScope(this))
			{
				using (NpgsqlCommand cmd = CreateCommand("get_tms2"))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					return await GetTms(cmd);
				}
			}
		}

		/// <summary>
		/// Unlike the get_tms2 lookups, this one does not await CheckVersion first.
		/// </summary>
		public async Task<List<TranslationMemory>> GetTMsByResourceIdAsync(int resourceId)
		{
			using (new ConnectionScope(this))
			{
				using (NpgsqlCommand cmd = CreateCommand("get_tms_by_resource2"))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.Add("par_resource_id", NpgsqlDbType.Integer).Value = resourceId;
					return await GetTms(cmd);
				}
			}
		}
		/// <summary>
		/// Reuses the full-TU retrieval with a one-element id set. It returns null when nothing
		/// comes back, and otherwise the first TU.
		/// </summary>
		public async Task<TranslationUnit> GetTuAsync(FieldDefinitions fd, int tmId, int key, bool idContextMatch)
		{
			var list = await GetFullTusByIdsAsync(fd, tmId, new HashSet<int> { key });
			if (list == null || list.Count == 0)
				return null;
			return list[0];
		}

		public async Task<int> GetTuCountAsync(int tmId)
		{
			using (new ConnectionScope(this))
			{
				using (NpgsqlCommand cmd = CreateCommand("get_tu_count_%%", tmId))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					// The direct (int) cast needs the scalar to be boxed as an int. A bigint
					// result would throw InvalidCastException, whereas the other count methods use
					// Convert.ToInt32.
					return (int)await cmd.ExecuteScalarAsync();
				}
			}
		}

		public async Task<int> GetTuCountForReindexAsync(int tmId, long currentSignatureHash)
		{
			using (new ConnectionScope(this))
			{
				using (NpgsqlCommand cmd = CreateCommand("get_tu_count_for_reindex_%%", tmId))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.Add("par_sig_hash", NpgsqlDbType.Bigint).Value = currentSignatureHash;
					return Convert.ToInt32(await cmd.ExecuteScalarAsync());
				}
			}
		}

		/// <summary>
		/// Keyset-style paging: startAfter is the id boundary, count limits the page, and the
		/// direction is sent as 1 or 0.
		/// </summary>
		public async Task<List<PersistentObjectToken>> GetTuIdsAsync(int tmId, int startAfter, int count, bool forward)
		{
			using (new ConnectionScope(this))
			{
				using (NpgsqlCommand cmd = CreateCommand("get_tu_ids_%%", tmId))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.Add("par_start_after", NpgsqlDbType.Integer).Value = startAfter;
					cmd.Parameters.Add("par_count", NpgsqlDbType.Integer).Value = count;
					cmd.Parameters.Add("par_forward", NpgsqlDbType.Integer).Value = forward ? 1 : 0;
					return await GetTuIds(cmd);
				}
			}
		}

		/// <summary>
		/// The first reader seen for a context defines the cached map. Later readers passed with
		/// the same context string must have the same column layout. The lock is needed because the
		/// cache is static and shared by all instances.
		/// </summary>
		private static Dictionary<string, int> GetColumnMap(string context, DbDataReader dr)
		{
			lock (_columnMapLocker)
			{
				Dictionary<string, int> map;
				if (_tuSelectionColumnMaps.TryGetValue(context, out map))
					return map;

				map = CreateColumnMap(dr);
				_tuSelectionColumnMaps.Add(context, map);
				return map;
			}
		}
		/// <summary>
		/// Maps column name to ordinal only for names in _tuSelectionColumnNames and ignores other
		/// columns. A result with a duplicate selected column name makes Add throw.
		/// </summary>
		private static Dictionary<string, int> CreateColumnMap(DbDataReader dr)
		{
			Dictionary<string, int> map = new Dictionary<string, int>();

			for (int i = 0; i < dr.FieldCount; i++)
			{
				string name = dr.GetName(i);
				if (_tuSelectionColumnNames.Contains(name))
					map.Add(name, i);
			}
			return map;
		}

		/// <summary>
		/// Builds one TU per row, reading columns through the cached map. Resource id and segment
		/// ids are set to 0, and custom and system field data to null. SpecifyKind labels the
		/// creation, change and last-used dates as UTC without converting them; insert_date is
		/// passed unchanged. Integer columns are cast straight to the format, origin and
		/// confirmation enums.
		/// </summary>
		private async Task<List<TranslationUnit>> ReadPgsqlTusAsync(DbDataReader dr, string context)
		{
			List<TranslationUnit> result = new List<TranslationUnit>();

			Dictionary<string, int> colMap = GetColumnMap(context, dr);
			DataReaderHelper helper = new DataReaderHelper(colMap, dr);

			while (await dr.ReadAsync())
			{
				TranslationUnit tu = new TranslationUnit(
					helper.GetInt32(tuCols.id),
					helper.GetGuid(tuCols.guid),
					0, // resourceId

					new Segment(helper.GetInt64(tuCols.source_hash), 0,
						helper.GetString(tuCols.source_segment),
						null, // no id after migration to GUIDs
						helper.GetByteArray(tuCols.source_tags)),

					new Segment(helper.GetInt64(tuCols.target_hash), 0,
						helper.GetString(tuCols.target_segment),
						null, // no id after migration to GUIDs
						helper.GetByteArray(tuCols.target_tags)),

					DateTime.SpecifyKind(helper.GetDateTime(tuCols.creation_date), DateTimeKind.Utc),
					helper.GetString(tuCols.creation_user),
					DateTime.SpecifyKind(helper.GetDateTime(tuCols.change_date), DateTimeKind.Utc),
					helper.GetString(tuCols.change_user),
					DateTime.SpecifyKind(helper.GetDateTime(tuCols.last_used_date), DateTimeKind.Utc),
					helper.GetString(tuCols.last_used_user),
					helper.GetInt32(tuCols.usage_counter),
					helper.GetByteArray(tuCols.source_token_data),
					helper.GetByteArray(tuCols.target_token_data),
					null /* tu.custom_data */,
					null /* system_fields_data*/,
					helper.GetDateTime(tuCols.insert_date),
					helper.GetInt32(tuCols.serialization_version),
					(TranslationUnitFormat)helper.GetInt32(tuCols.format),
					(TranslationUnitOrigin)helper.GetInt32(tuCols.origin),
					(ConfirmationLevel)helper.GetInt32(tuCols.confirmationlevel));

				result.Add(tu);
			}

			return result;
		}

		/// <summary>
		/// Does the same mapping as ReadPgsqlTusAsync, but from a turow2 composite row returned in
		/// an output array rather than from a data reader.
		/// </summary>
		private TranslationUnit MakeTu(turow2 tuRow)
		{
			return new TranslationUnit(
				tuRow.id,
				tuRow.guid,
				0, // resourceId

				new Segment(tuRow.source_hash, 0,
					tuRow.source_segment,
					null, // no id after migration to GUIDs
					tuRow.source_tags),

				new Segment(tuRow.target_hash, 0,
					tuRow.target_segment,
					null, // no id after migration to GUIDs
					tuRow.target_tags),

                DateTime.SpecifyKind(tuRow.creation_date,  DateTimeKind.Utc),
				tuRow.creation_user,
                DateTime.SpecifyKind(tuRow.change_date, DateTimeKind.Utc),
				tuRow.change_user,
                DateTime.SpecifyKind( tuRow.last_used_date, DateTimeKind.Utc),
				tuRow.last_used_user,
				tuRow.usage_counter,
				tuRow.source_token_data,
				tuRow.target_token_data,
				null /* tu.custom_data */,
				null /* system_fields_data*/,
				tuRow.insert_date,
				tuRow.serialization_version,
				(TranslationUnitFormat)tuRow.format,
				(TranslationUnitOrigin)tuRow.origin,
                (ConfirmationLevel)tuRow.confirmationlevel);
		}

		/// <summary>
		/// A null segment is skipped. Any other segment must carry serialization version 1, or a
		/// TranslationMemoryException is thrown.
		/// </summary>
		private void CheckSerializationVersion(string segment, int serializationVersion)
		{
			if (segment == null)
				return;

			if (serializationVersion != 1)
				throw new TranslationMemoryException(
					string.Format("Unexpected segment serialization version: {0}",
						serializationVersion));
		}

		/// <summary>
		/// Attaches one context to the TU with id tuId. tuIndex maps a TU id to its position in
		/// tus, and the context is dropped if the id is missing or that slot holds a different TU.
		/// A zero context value or an empty segment leaves that side's segment unloaded, but the
		/// context is still added. Segment1 always loads with the source culture. Segment2 uses the
		/// source culture when cmIsPrecedingFollowing is true, and the target culture otherwise.
		/// Tokens load only when token data is non-empty.
		/// </summary>
		private void ReadContext(long context1, long context2,
			CultureCode sourceCulture, CultureCode targetCulture,
			string segment1, string segment2,
			int seg1_serialization_version, int seg2_serialization_version,
			byte[] seg1_tags, byte[] seg2_tags, byte[] seg1_token_data, byte[] seg2_token_data,
			bool cmIsPrecedingFollowing,
			Dictionary<int, int> tuIndex,
			List<TranslationUnit> tus,
			int tuId)
		{
			// The second check guards against a stale index entry that points at a different TU.
			if (!tuIndex.ContainsKey(tuId) || tus[tuIndex[tuId]].Id != tuId)
				return;

			CheckSerializationVersion(segment1, seg1_serialization_version);
			CheckSerializationVersion(segment2, seg2_serialization_version);

			TuContext context = new TuContext(context1, context2);
			if (context.Context1 != 0 && !string.IsNullOrEmpty(segment1))
			{
				Segment rawSegment1 = new Segment(0, 0, segment1, null, seg1_tags);
				context.Segment1 = SegmentSerialization.Load(rawSegment1, sourceCulture);
				if (seg1_token_data != null && seg1_token_data.Length > 0)
				{
					context.Segment1.Tokens = TokenSerialization.LoadTokens(
						seg1_token_data, context.Segment1, CultureMetadataManager);
				}
			}
			if (context.Context2 != 0 && !string.IsNullOrEmpty(segment2))
			{
				Segment rawSegment2 = new Segment(0, 0, segment2, null, seg2_tags);
				CultureCode cc = cmIsPrecedingFollowing ? sourceCulture : targetCulture;
				context.Segment2 = SegmentSerialization.Load(rawSegment2, cc);
				if (seg2_token_data != null && seg2_token_data.Length > 0)
				{
					context.Segment2.Tokens = TokenSerialization.LoadTokens(
						seg2_token_data, context.Segment2, CultureMetadataManager);
				}
			}
			tus[tuIndex[tuId]].AddContext(context);
		}

		#region Stored Procedure Helpers

		/// <summary>
		/// Registers the nine output parameters that PgsqlGetTUs later reads by name. Each gets an
		/// empty array of its composite row type as its value, so the parameter carries the array
		/// type of the procedure's output.
		/// </summary>
		void AddOutputParms(NpgsqlCommand cmd)
		{
			cmd.Parameters.Add(new NpgsqlParameter("par_tus",
				new List<turow2>().ToArray())).Direction = ParameterDirection.Output;

			cmd.Parameters.Add(new NpgsqlParameter("par_contexts",
				new List<contextrow>().ToArray())).Direction = ParameterDirection.Output;

			cmd.Parameters.Add(new NpgsqlParameter("par_idcontexts",
				new List<idcontextrow>().ToArray())).Direction = ParameterDirection.Output;

			cmd.Parameters.Add(new NpgsqlParameter("par_contextcontents",
				new List<contextcontentrow>().ToArray())).Direction = ParameterDirection.Output;

			cmd.Parameters.Add(new NpgsqlParameter("par_stringattribs",
				new List<stringattribrow>().ToArray())).Direction = ParameterDirection.Output;

			cmd.Parameters.Add(new NpgsqlParameter("par_numericattribs",
				new List<numericattribrow>().ToArray())).Direction = ParameterDirection.Output;

			cmd.Parameters.Add(new NpgsqlParameter("par_datetimeattribs",
				new List<datetimeattribrow2>().ToArray())).Direction = ParameterDirection.Output;

			cmd.Parameters.Add(new NpgsqlParameter("par_picklistattribs",
				new List<picklistattribrow>().ToArray())).Direction = ParameterDirection.Output;

			cmd.Parameters.Add(new NpgsqlParameter("par_alignmentdatas",
				new List<alignmentdatarow2>().ToArray())).Direction = ParameterDirection.Output;
		}

		/// <summary>
		/// Runs the procedure for its output parameters only; no result rows are read. Each output
		/// is fetched with "as", so a value that is not of the expected array type becomes null.
		/// The nine arrays are passed as one tuple, together with the sort direction and cultures,
		/// to the overload that assembles the TUs.
		/// </summary>
		async Task<List<TranslationUnit>> PgsqlGetTUs(FieldDefinitions fd,
			bool? forwardSort, int tmId, NpgsqlCommand cmd,
			CultureCode sourceCulture = null, CultureCode targetCulture = null,
			bool cmIsPrecedingFollowing = false)
		{
			await cmd.ExecuteNonQueryAsync();

			turow2[] turows = cmd.Parameters["par_tus"].Value as turow2[];
			stringattribrow[] strAttribs = cmd.Parameters["par_stringattribs"].Value as stringattribrow[];
			datetimeattribrow2[] dtAttribs = cmd.Parameters["par_datetimeattribs"].Value as datetimeattribrow2[];
			numericattribrow[] numAttribs = cmd.Parameters["par_numericattribs"].Value as numericattribrow[];
			picklistattribrow[] plAttribs = cmd.Parameters["par_picklistattribs"].Value as picklistattribrow[];

			contextrow[] contexts = cmd.Parameters["par_contexts"].Value as contextrow[];
			idcontextrow[] idContexts = cmd.Parameters["par_idcontexts"].Value as idcontextrow[];
			contextcontentrow[] contextContents = cmd.Parameters["par_contextcontents"].Value as contextcontentrow[];
			alignmentdatarow2[] alignmentdatas = cmd.Parameters["par_alignmentdatas"].Value as alignmentdatarow2[];

			return PgsqlGetTUs(fd, forwardSort, tmId,
				(turows,
				strAttribs,
				dtAttribs,
				numAttribs,
				plAttribs,
				contexts,
				idContexts,
				contextContents, alignmentdatas),
				sourceCulture, targetCulture,
				cmIsPrecedingFollowing);
		}
		#endregion
	}
}
