/*
 * Asynchronous PostgreSQL operations for translation-memory storage. Each method opens a
 * ConnectionScope, builds a command for a stored procedure or a "call" statement, binds typed
 * parameters and turns the result into return values. Commands for TM-specific routines, whose
 * names contain "%%", are created with the TM id. The subsegment search runs its procedure,
 * collects fragment matches per TU from an output parameter, then hands the same command to
 * PgsqlGetTUs to load the units and sorts them. Attribute updates resolve picklist names to item
 * ids through the field definitions before sending, and the batch methods flatten their inputs
 * into arrays of row records passed as single parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using Npgsql;
using System.Data.Common;
using NpgsqlTypes;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Core.Globalization;
using Garletor.Core.FineGrainedAlignment;
using Garletor.LanguagePlatform.TranslationMemoryImpl.FGA;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// PostgreSQL storage for translation memories.
	/// <remarks>
	/// Every method that makes DB access must at start add a [using] stmt for the ConnectionScope!
	/// Making the creation of a command with parameters is a bit complictaed because PostgreSQL support multiple ways to call a function
	/// It's easer to make a wrapper SQL for calling the Stored PROC	
	/// </remarks>
	/// </summary>
	internal partial class PgsqlStorage:
		DbStorage,
		FGA.IAlignableStorageAsync   
	{
		/// <summary>
		/// set the parameter global or local in a tm table
		/// </summary>
		/// <param name="tmId">null or the id of the tm table</param>
		/// <param name="parameter">the name parameter to set</param>
		/// <param name="value">the value of the parameter name or null</param>
		/// <remarks>
		/// When tmId is null the global parameter is set. If value is empty string ("") or null, it clears the parameter and the default value of
		/// the parameter is applied
		/// </remarks>
		private async Task SetParameterInternal(int? tmId, string parameter, string value)
		{
			// With a TM id, a third placeholder is appended, giving "call
			// set_parameter(:par_name,:par_value,:par_tm_id)"; without one the two-argument call
			// sets the global parameter.
			var param = tmId.HasValue ? ",:par_tm_id" : string.Empty;
			var cmdString = $"call set_parameter(:par_name,:par_value"+ param +")";
			using (new DbStorageBase.ConnectionScope(this))
			{
				using (var cmd = this.CreateCommand(cmdString, true))
				{
					cmd.Parameters.Add("par_name", NpgsqlDbType.Varchar).Value = parameter;
					// Null is sent as an empty string, which the remarks above describe as
					// clearing the parameter.
					cmd.Parameters.Add("par_value", NpgsqlDbType.Text).Value = value ?? string.Empty;
					if (tmId.HasValue)
						cmd.Parameters.Add("par_tm_id", NpgsqlDbType.Integer).Value = tmId.Value;
                    await cmd.ExecuteNonQueryAsync();
				}
			}
		}
		
		
		/// <summary>
		/// Sends the distinct fragment hashes, length and significant-word thresholds, hit limit
		/// and filter to the search procedure. It fills hashesPerTu with the hashes each TU matched
		/// and returns the matching TUs sorted newest first.
		/// </summary>
		public async Task<List<TranslationUnit>> SubsegmentSearchAsync(FieldDefinitions fd, int tmId, List<long> fragmentHashes, byte minFragmentLength, byte minSigWords, int maxHits, 
            Dictionary<int, HashSet<long>> hashesPerTu, FilterExpression hardFilter, bool needAttribs)
		{
			// Remove any duplicates
			var hashesSet = new HashSet<long>();
			foreach (var hash in fragmentHashes)
			{
				if (!hashesSet.Contains(hash))
				{
					hashesSet.Add(hash);
				}
			}

			using (new DbStorageBase.ConnectionScope(this))
			{
				using (var searchCmd = this.CreateCommand("dta_search4_%%", tmId, false))
				{
					searchCmd.CommandType = CommandType.StoredProcedure;

					// The distinct hashes go as one array parameter; HashSet enumeration order is
					// unspecified, so the array order can differ from the input order.
					searchCmd.Parameters.AddWithValue("par_source_hashes", hashesSet.ToArray());
					searchCmd.Parameters.Add("par_min_length", NpgsqlDbType.Integer).Value = minFragmentLength;
					searchCmd.Parameters.Add("par_min_sigwords", NpgsqlDbType.Integer).Value = minSigWords;
					searchCmd.Parameters.Add("par_count", NpgsqlDbType.Integer).Value = maxHits;
					UpdateCommandWithFilterParameters(hardFilter, searchCmd);
					searchCmd.Parameters.Add("par_needattribs", NpgsqlDbType.Integer).Value = needAttribs ? 1 : 0;
					// The output parameters are added before execution so the procedure can fill
					// them; the same command is later passed to PgsqlGetTUs.
					AddOutputParms(searchCmd);
					// The empty array only sets the element type of this output parameter; its
					// real value is read after execution.
					searchCmd.Parameters.Add(
						new NpgsqlParameter("par_tuiddtamatches", new List<tuiddtamatch>().ToArray()) { Direction = ParameterDirection.Output });

					// The caller's dictionary is cleared before the search, so it afterwards holds
					// only this search's matches, and stays empty if the output is null.
					hashesPerTu.Clear();
					await searchCmd.ExecuteNonQueryAsync();

					var tuiddtamatches = searchCmd.Parameters["par_tuiddtamatches"].Value as tuiddtamatch[];
					if (tuiddtamatches != null)
					{
						foreach (var tuidHash in tuiddtamatches)
						{
							// Match rows are grouped by TU id, e.g. rows (7,100), (7,200), (9,100)
							// give {7: {100,200}, 9: {100}}.
							if (hashesPerTu.TryGetValue(tuidHash.tuid, out var foundhashes))
							{
								foundhashes.Add(tuidHash.fragmenthash);
							}
							else
							{
								hashesPerTu.Add(tuidHash.tuid, new HashSet<long> { tuidHash.fragmenthash });
							}
						}
					}

                    // The TUs are built from the already executed search command instead of a
                    // second query.
                    var tus = await PgsqlGetTUs(fd, null, tmId, searchCmd, null, null, false);
					// Sort the subsegment matches so that seed #0 can find (more) joinable ones
					SortSubsegMatches(tus);

					return tus;
				}
			}
		}

		/// <summary>
		/// Sorts subsegment matches by reverse change date and then reverse translation id.
		/// </summary>
		internal static void SortSubsegMatches(List<TranslationUnit> tus)
		{
			// Orders by descending change date, breaking ties by descending id; two TUs with equal
			// change dates and ids 3 and 8 come out as 8, then 3.
			tus.Sort(delegate (TranslationUnit a, TranslationUnit b)
			{
				var changeDateCompare = b.ChangeDate.CompareTo(a.ChangeDate);
				return changeDateCompare != 0 ? changeDateCompare : b.Id.CompareTo(a.Id);
			});
		}

		internal static int GetPicklistValueId(FieldDefinitions fd, int attribId, string value)
		{
			// First throws if no field has this resource id; a field that is not a picklist yields
			// -1. Item names are compared ordinally, so case must match exactly.
			var pf = fd.First(x => x.ResourceId.Id == attribId) as PicklistField;
			if (pf != null)
			{
				var itemId = pf.Picklist.FirstOrDefault(x => string.CompareOrdinal(x.Name, value) == 0)?.ID;
				if (itemId != null)
					return itemId.Value;
			}
			return -1;
		}
		/// <summary>
		/// Sets one attribute on a set of TUs through a TM-specific procedure and returns the TU
		/// ids the procedure reports back; a picklist value that is not in the picklist returns an
		/// empty set without touching the database.
		/// </summary>
		public async Task<HashSet<int>> UpdateAttributeValuesAsync(int tmId, HashSet<int> tuIds, FieldValueType type, int mode, int attribId, StorageAttributeValue attributeValue, FieldDefinitions fd)
		{
			using (new DbStorageBase.ConnectionScope(this))
			{
				using (var cmd = CreateCommand("update_attributes3_%%", tmId, false))
				{
					cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("par_tu_ids", tuIds.ToArray());
                    cmd.Parameters.Add("par_attribute_id", NpgsqlDbType.Integer).Value = attribId;
					cmd.Parameters.Add("par_mode", NpgsqlDbType.Integer).Value = mode;
					// All four value parameters start as DBNull and the switch below fills at most
					// one of them by position, so indexes 3 to 6 depend on the order of these
					// Adds. Any type outside the four cases sends all four as null.
					cmd.Parameters.Add("par_numeric_value", NpgsqlDbType.Integer).Value = DBNull.Value;
					cmd.Parameters.Add("par_date_value", NpgsqlDbType.TimestampTz).Value = DBNull.Value;
					cmd.Parameters.Add("par_string_value", NpgsqlDbType.Varchar).Value = DBNull.Value;
					cmd.Parameters.Add("par_picklist_value_id", NpgsqlDbType.Integer).Value = DBNull.Value;

					

					switch (type)
					{
						case FieldValueType.Integer:
							cmd.Parameters[3].Value = attributeValue.numberAttributeValue; 
							break;
						case FieldValueType.DateTime:
							cmd.Parameters[4].Value = attributeValue.dateTimeAttributeValue;
							break;
						case FieldValueType.SingleString:
							cmd.Parameters[5].Value =attributeValue.stringValue;
							break;
						case FieldValueType.SinglePicklist:
							{
								var itemId = GetPicklistValueId(fd, attribId, attributeValue.pickListValue);
								if (itemId == -1)
								{
									// don't throw any exception
									// the value is not in picklist, no update
									return new HashSet<int>();
								}
								cmd.Parameters[6].Value = itemId;
							}
							break;
					}

                    var result = await cmd.ExecuteScalarAsync();
					// A null or DBNull scalar gives an empty set; otherwise the procedure's int
					// array becomes the set of affected TU ids.
					if (result == null || result==DBNull.Value)
						return new HashSet<int>();
					return new HashSet<int>(result as int[]);
				}
			}
		}
		
		/// <summary>
		/// Duplicates are removed first and names missing from the picklist are dropped silently;
		/// ["a","b","a","x"] with x unknown gives the ids of a and b.
		/// </summary>
		internal static HashSet<int> GetMultiplePicklistValueIds(FieldDefinitions fd, int attribId, List<string> values)
		{
			// remove duplicate values from list of values by using a hashset
			HashSet<string> valueList = new HashSet<string>(values);
			var value_ids = new HashSet<int>();
			foreach (var v in valueList)
			{
				var item_id = GetPicklistValueId(fd, attribId, v);
				if (item_id != -1)
				{
					// valid
					value_ids.Add(item_id);
				}
			}


			return value_ids;
		}
		

		public async Task<HashSet<int>> UpdateComplexAttributeValuesAsync(int tmId, HashSet<int> tuIds, FieldValueType type, int mode, int attribId, List<string> values, FieldDefinitions fd)
		{
			using (new DbStorageBase.ConnectionScope(this))
			{
				using (var cmd = CreateCommand("update_complex_attributes2_%%", tmId, false))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.AddWithValue("par_tu_ids", tuIds.ToArray());
					cmd.Parameters.Add("par_attribute_id", NpgsqlDbType.Integer).Value = attribId;
					cmd.Parameters.Add("par_mode", NpgsqlDbType.Integer).Value = mode;

					// For both handled types both array parameters are bound, the unused one as an
					// empty array; any other type binds neither.
					switch (type)
					{
						case FieldValueType.MultipleString:
							cmd.Parameters.AddWithValue("par_multiple_string_value", values.ToArray());
							cmd.Parameters.AddWithValue("par_multiple_picklist_value_ids", (new int[0]));
							break;

						case FieldValueType.MultiplePicklist:
							{
								// If no name matches the picklist, an empty id array is sent
								// rather than returning early as the single-value update does.
								var item_ids = GetMultiplePicklistValueIds(fd, attribId, values);
								cmd.Parameters.AddWithValue("par_multiple_picklist_value_ids", item_ids.ToArray());
								cmd.Parameters.AddWithValue("par_multiple_string_value", new string[0]);
							}
							break;
					}

                    var result = await cmd.ExecuteScalarAsync();
					if (result == null|| result==DBNull.Value)
						return new HashSet<int>();
					return new HashSet<int>(result as int[]);
				}
			}
		}

		public  async Task<bool> UpdateResourceAsync(Resource resource)
		{
			using (new DbStorageBase.ConnectionScope(this))
			{
				using (var cmd = CreateCommand("update_resource", true))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.Add("par_id", NpgsqlDbType.Integer).Value = resource.Id;
					cmd.Parameters.Add("par_data", NpgsqlDbType.Bytea).Value = resource.Data;
					// Convert.ToInt32 turns a null scalar into 0, so a missing result reports
					// false; only a positive value counts as updated.
					var result = Convert.ToInt32(await cmd.ExecuteScalarAsync());
					return result > 0;
				}
			}
		}

		public async Task<bool> UpdateTmAsync(TranslationMemory tm)
		{
			using (new DbStorageBase.ConnectionScope(this))
			{
				using (var cmd = CreateCommand("update_tm2", true))
				{
					// Create the settings wrapper class which will contain the values to all these
					// settings properties
					var boolSettings = new BooleanSettingsWrapper(tm.Recognizers, tm.TokenizerFlags, tm.WordCountFlags);

					cmd.CommandType = CommandType.StoredProcedure;

					cmd.Parameters.Add("par_id", NpgsqlDbType.Integer).Value = tm.Id;
					cmd.Parameters.Add("par_guid", NpgsqlDbType.Uuid).Value = tm.Guid;
					cmd.Parameters.Add("par_name", NpgsqlDbType.Varchar).Value = tm.Name;
					cmd.Parameters.Add("par_src_lang", NpgsqlDbType.Varchar).Value = tm.LanguageDirection.SourceCultureName;
					cmd.Parameters.Add("par_trg_lang", NpgsqlDbType.Varchar).Value = tm.LanguageDirection.TargetCultureName;
					cmd.Parameters.Add("par_copyright", NpgsqlDbType.Varchar).Value = tm.Copyright;
					cmd.Parameters.Add("par_description", NpgsqlDbType.Varchar).Value = tm.Description;


					// Special operations on boolean settings members
					cmd.Parameters.Add("par_settings", NpgsqlDbType.Integer).Value = boolSettings.DbSettingsValue;

					// Another special type conversion
					cmd.Parameters.Add("par_cru", NpgsqlDbType.Varchar).Value = tm.CreationUser;
					cmd.Parameters.Add("par_crd", NpgsqlDbType.TimestampTz).Value = DbStorageBase.Normalize(tm.CreationDate);

					if (tm.ExpirationDate.HasValue)
					{
						// par_expd is only bound when an expiration date exists, so the parameter
						// list differs between TMs with and without one.
						cmd.Parameters.Add("par_expd", NpgsqlDbType.TimestampTz).Value = DbStorageBase.Normalize(tm.ExpirationDate.Value);
					}

					cmd.Parameters.Add("par_fuzzy_indexes", NpgsqlDbType.Integer).Value = (int)tm.FuzzyIndexes;
					cmd.Parameters.Add("par_fga_support", NpgsqlDbType.Integer).Value = (int)tm.FGASupport;

					// A negative DataVersion is replaced by 1 and written back onto the passed TM
					// object, so the caller sees the change even if the update fails.
					if (tm.DataVersion < 0)
					{
						tm.DataVersion = 1;
					}

					cmd.Parameters.Add("par_data_version", NpgsqlDbType.Integer).Value = tm.DataVersion;
					ReplaceNullParms(cmd);

					// Reports success when the procedure affects at least one row.
					return await cmd.ExecuteNonQueryAsync() > 0;
				}
			}
		}

		/// <summary>
		/// Builds one row record per input and sends them in a single call; the returned array
		/// matches the input order. If inputs are TUs 4, 5 and 6 and the procedure returns [4,6],
		/// the result is [true,false,true].
		/// </summary>
		public async Task<bool[]> UpdateTuAlignmentDataAsync(
			List<TuAlignmentDataInternal> tuAlignmentDatas, int tmId)
		{
			var tudata = new List<tualignmentdata2>();
			var tuids = new List<int>();
			foreach (var data in tuAlignmentDatas)
			{
				var tualignmentdata = new tualignmentdata2();
				tualignmentdata.tuid = data.tuId.Id;
				tualignmentdata.data = data.alignmentData;
				// Without a model date, align_model_date keeps the record's default value.
				if (data.alignModelDate != null)
				{
					tualignmentdata.align_model_date = Normalize(data.alignModelDate.Value);
				}

				tualignmentdata.insert_date = Normalize(data.insertDate);
				tualignmentdata.hashes = data.hashes.ToArray();
				tudata.Add(tualignmentdata);
				// this is used in the bottom to identify if the update succeed.
				tuids.Add(tualignmentdata.tuid);
			}

			var succeed = new List<bool>();
			using (new DbStorageBase.ConnectionScope(this))
			{
				using (var cmd = CreateCommand("update_tu_alignment_data2_%%", tmId, false))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.AddWithValue("par_tu_alignment_data", tudata.ToArray());

                    // The "as" cast yields null for a null or non-array result; then every entry
                    // of the returned array is false.
                    int[] resultIds = await cmd.ExecuteScalarAsync() as int[];
					HashSet<int> resultIdsHashes = resultIds == null
						? new HashSet<int>() // no result
						: new HashSet<int>(resultIds);

					for (int i = 0; i < tuids.Count; i++)
					{
						succeed.Add(resultIdsHashes.Contains(tuids[i]));
					}
				}
			}

			return succeed.ToArray();
		}

		/// <summary>
		/// Updates the TU header fields and returns false when the procedure reports 0, leaving
		/// attributes untouched. With rewriteAttributes, all stored attribute values are deleted
		/// and the current ones re-added, each step opening its own connection scope after this one
		/// is disposed.
		/// </summary>
		public async Task<bool> UpdateTuHeaderAsync(TranslationUnit tu, bool rewriteAttributes)
		{
			using (new DbStorageBase.ConnectionScope(this))
			{
				using (var cmd = CreateCommand("update_tu2_%%", tu.TranslationMemoryId, true))
				{
					cmd.CommandType = CommandType.StoredProcedure;

					cmd.Parameters.Add("par_id", NpgsqlDbType.Integer).Value = tu.Id;
					cmd.Parameters.Add("par_chd", NpgsqlDbType.TimestampTz).Value = DbStorageBase.Normalize(tu.ChangeDate);
					cmd.Parameters.Add("par_chu", NpgsqlDbType.Varchar).Value = tu.ChangeUser;
					cmd.Parameters.Add("par_lud", NpgsqlDbType.TimestampTz).Value = DbStorageBase.Normalize(tu.LastUsedDate);
					cmd.Parameters.Add("par_luu", NpgsqlDbType.Varchar).Value = tu.LastUsedUser;
					cmd.Parameters.Add("par_usc", NpgsqlDbType.Integer).Value = tu.UsageCounter;
					cmd.Parameters.Add("par_format", NpgsqlDbType.Integer).Value = (int)tu.Format;
					cmd.Parameters.Add("par_origin", NpgsqlDbType.Integer).Value = (int)tu.Origin;
					cmd.Parameters.Add("par_confirmationlevel", NpgsqlDbType.Integer).Value = (int)tu.ConfirmationLevel;

					if (Convert.ToInt32(await cmd.ExecuteScalarAsync()) == 0)
					{
						return false;
					}
				}
			}

			if (!rewriteAttributes)
			{
				return true;
			}

			await DeleteAttributeValues(tu.TranslationMemoryId, tu);
			await AddAttributeValues(tu.TranslationMemoryId, tu);

			return true;
		}

		private async Task AddAttributeValues(int tmId, TranslationUnit tu)
		{
			// A TU without attributes needs no command at all.
			if (tu.Attributes == null || tu.Attributes.Count <= 0)
				return;
			using (new DbStorageBase.ConnectionScope(this))
			{
				using (var cmd = CreateCommand("add_attribute_value2_%%", tmId, true))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					// par_attribute_id gets no value here; the command, with its fixed TU id and
					// null value parameters, is handed to the overload that takes the attribute
					// list.
					cmd.Parameters.Add("par_attribute_id", NpgsqlDbType.Integer);
					cmd.Parameters.Add("par_tu_id", NpgsqlDbType.Integer).Value = tu.Id;
					cmd.Parameters.Add("par_date_value", NpgsqlDbType.TimestampTz).Value = DBNull.Value;
					cmd.Parameters.Add("par_string_value", NpgsqlDbType.Varchar).Value = DBNull.Value;
					cmd.Parameters.Add("par_numeric_value", NpgsqlDbType.Integer).Value = DBNull.Value;
					cmd.Parameters.Add("par_picklist_value_id", NpgsqlDbType.Integer).Value = DBNull.Value;

                    await AddAttributeValues(tu.Attributes, cmd);
				}
			}
		}

		private async Task DeleteAttributeValues(int tmId, TranslationUnit tu)
		{

			using (new DbStorageBase.ConnectionScope(this))
			{
				using (var cmd = CreateCommand("delete_attribute_values_%%", tmId, true))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.Add("par_tu_id", NpgsqlDbType.Integer).Value = tu.Id;
					await cmd.ExecuteNonQueryAsync();
				}
			}
		}

		/// <summary>
		/// Appends one row per feature, all with the same TU id; features [11,42] for TU 7 give
		/// rows (7,11) and (7,42).
		/// </summary>
		private static void AddFuzzyIndexData(List<fuzzyindexdata> fuzzyIndexTable, List<int> features, int tuId)
		{
			foreach (var thisFeature in features)
			{
				var arec = new fuzzyindexdata();
				arec.translation_unit_id = tuId;
				arec.feature = thisFeature;

				fuzzyIndexTable.Add(arec);
			}
		}

		/// <summary>
		/// A null or empty list returns a completed task without database access. The checks throw
		/// synchronously, not through the task, because the batch call takes the serialization
		/// version and TM id from tus[0] for every TU.
		/// </summary>
		public Task UpdateTuIndicesAsync(List<TranslationUnit> tus, FuzzyIndexes indexes, long tokenizationSignatureHash, TextContextMatchType textContextMatchType)
		{
			if (tus == null || tus.Count == 0)
			{
				return Task.CompletedTask;
			}

			bool allHaveSameSerializationVersion = tus.All(x => x.SerializationVersion == tus[0].SerializationVersion);
			if (!allHaveSameSerializationVersion)
			{
				throw new ArgumentException("All TUs must have the same serialization version!", nameof(tus));
			}

			bool allHaveSameTranslationMemoryId = tus.All(x => x.TranslationMemoryId == tus[0].TranslationMemoryId);
			if (!allHaveSameTranslationMemoryId)
			{
				throw new ArgumentException("All TUs must have the same TM id!", nameof(tus));
			}

			return UpdateTuIndicesAsyncInternal(tus, indexes, tokenizationSignatureHash, textContextMatchType);
		}

		public async Task UpdateTuIndicesAsyncInternal(List<TranslationUnit> tus, FuzzyIndexes indexes, long tokenizationSignatureHash, TextContextMatchType textContextMatchType)
		{
			var updatetudatas = new List<updatetudata2>();
			var fuzzydata1s = new List<fuzzyindexdata>();
			var fuzzydata2s = new List<fuzzyindexdata>();
			var fuzzydata4s = new List<fuzzyindexdata>();
			var fuzzydata8s = new List<fuzzyindexdata>();

			foreach (var tu in tus)
			{
				var updatetudata = new updatetudata2();
				// Fills the TU's row and may append index rows to the four fuzzy lists, which are
				// sent as separate parameters.
				Buildupdatetudata2Row(indexes, fuzzydata1s, fuzzydata2s, fuzzydata4s, fuzzydata8s, tu, updatetudata);
				updatetudatas.Add(updatetudata);
			}

			// The placeholders are named, so parameters are bound by name and the order of the
			// Adds below does not matter.
			var cmdString = @"call update_tu_data_batch3_%%(
                :par_serialization_version, :par_insert_date, :par_sig_hash, :par_cm_is_preceding_following, :par_updatetudata,
                :par_fuzzydata1, :par_fuzzydata2, :par_fuzzydata4, :par_fuzzydata8)";

            using (new DbStorageBase.ConnectionScope(this))
            {
                using (var cmd = CreateCommand(cmdString, tus[0].TranslationMemoryId, true))
                {
					cmd.Parameters.Add("par_sig_hash", NpgsqlDbType.Bigint).Value = tokenizationSignatureHash;
					cmd.Parameters.Add("par_cm_is_preceding_following", NpgsqlDbType.Integer).Value = textContextMatchType == TextContextMatchType.PrecedingAndFollowingSource ? 1 : 0;
					// One insert date, taken from local time and normalized, is shared by every TU
					// in the batch.
					var insertDate = DateTimeUtilities.Normalize(DateTime.Now);
					cmd.Parameters.Add("par_insert_date", NpgsqlDbType.TimestampTz).Value = DbStorageBase.Normalize(insertDate);
					cmd.Parameters.Add("par_serialization_version", NpgsqlDbType.Integer).Value = tus[0].SerializationVersion;
					cmd.Parameters.AddWithValue("par_updatetudata", updatetudatas);
					cmd.Parameters.AddWithValue("par_fuzzydata1", fuzzydata1s);
					cmd.Parameters.AddWithValue("par_fuzzydata2", fuzzydata2s);
					cmd.Parameters.AddWithValue("par_fuzzydata4", fuzzydata4s);
					cmd.Parameters.AddWithValue("par_fuzzydata8", fuzzydata8s);

                    await cmd.ExecuteNonQueryAsync();
                }
            }
		}

    }
}
