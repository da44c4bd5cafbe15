/*
 * Stores, reads, rewrites and deletes the translation units of one memory in its SQLite file, with
 * their field values, text contexts, id contexts and fuzzy-index features. Each public method
 * opens a ConnectionScope and works through commands from CreateCommand or ForTm, which put the
 * memory id in place of "%%" in the table names. Reads fetch unit rows first, in chunks of ids,
 * and only then add the parts asked for through AddPartsAsync. Writes go header first, then
 * clearing, then features, values and contexts. Reindexing finds units whose tokenization
 * signature is stale, shares contexts across units with the same segment and rewrites their hashes
 * and features.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// The units of a memory in its file: reading them with their field values and contexts, adding, updating and
	/// deleting them, and reindexing.
	/// </summary>
	internal partial class SqliteStorage
	{
		/// <summary>
		/// What is read with a unit's row.
		/// </summary>
		[Flags]
		private enum UnitParts
		{
			/// <summary>
			/// Row is zero, so it is the flag to pass when nothing beyond the unit's own row is
			/// wanted. As a test with &amp; it never matches.
			/// </summary>
			Row = 0,
			Attributes = 1,
			Contexts = 2,
			/// <summary>
			/// Full combines the three plain parts but not ContextContent, so full reads give
			/// contexts as bare hashes without their segments.
			/// </summary>
			IdContexts = 4,
			/// <summary>
			/// ContextContent takes the place of Contexts in AddPartsAsync: when both are set, only
			/// the content query runs.
			/// </summary>
			ContextContent = 8,
			Full = Attributes | Contexts | IdContexts
		}

		/// <summary>
		/// ReadUnit reads these columns by position, so this list and its ordinals must change
		/// together. For example, ordinal 16 is source_tags and 24 is relaxed_hash.
		/// </summary>
		private const string UnitColumns = "id, guid, source_hash, source_segment, target_hash, target_segment, creation_date, creation_user, "
			+ "change_date, change_user, last_used_date, last_used_user, usage_counter, source_token_data, target_token_data, serialization_version, "
			+ "source_tags, target_tags, format, origin, confirmationlevel, insert_date, alignment_data, align_model_date, relaxed_hash";

		#region Reading

		/// <summary>
		/// Builds a unit from one row selected with UnitColumns. Text contexts, id contexts and
		/// field values are left for AddPartsAsync.
		/// </summary>
		private static TranslationUnit ReadUnit(DbDataReader r, int tmId)
		{
			// The creation, change and last-used dates (ordinals 6, 8, 10) are taken with .Value,
			// so these columns are expected to hold a date. Insert date and align model date (21,
			// 23) may be empty.
			TranslationUnit tu = new TranslationUnit(GetInt32(r, 0), r.GetGuid(1), tmId,
				new Segment(GetInt64(r, 2), 0, r.GetString(3), null, Bytes(r, 16)),
				new Segment(GetInt64(r, 4), 0, r.GetString(5), null, Bytes(r, 17)),
				NullableDate(r, 6).Value, GetText(r, 7), NullableDate(r, 8).Value, GetText(r, 9), NullableDate(r, 10).Value, GetText(r, 11),
				GetInt32(r, 12), Bytes(r, 13), Bytes(r, 14), null, null, NullableDate(r, 21), GetInt32(r, 15),
				(TranslationUnitFormat)GetInt32(r, 18), (TranslationUnitOrigin)GetInt32(r, 19), (ConfirmationLevel)GetInt32(r, 20));
			tu.AlignmentData = Bytes(r, 22);
			tu.AlignModelDate = NullableDate(r, 23);
			// A NULL relaxed hash is read as 0 rather than failing.
			tu.Source.RelaxedHash = r.IsDBNull(24) ? 0 : GetInt64(r, 24);
			return tu;
		}

		/// <summary>
		/// The units a query selects (its text selects from translation_units_%%; "{0}" stands for the columns), in
		/// its order, with the parts asked for.
		/// </summary>
		private async Task<List<TranslationUnit>> QueryUnitsAsync(int tmId, UnitParts parts, string sql, params (string name, object value)[] parameters)
		{
			List<TranslationUnit> units = new List<TranslationUnit>();
			using (new ConnectionScope(this))
			{
				// The SQL goes through string.Format, so any literal brace in a query passed here
				// must be doubled.
				using (SQLiteCommand cmd = CreateCommand(string.Format(sql, UnitColumns), tmId))
				{
					foreach ((string name, object value) in parameters)
						Add(cmd, name, value);
					using (DbDataReader r = await cmd.ExecuteReaderAsync())
						while (await r.ReadAsync())
							units.Add(ReadUnit(r, tmId));
				}
				// The extra parts are read only after the reader is disposed, so every query runs
				// on the same connection one at a time.
				await AddPartsAsync(tmId, units, parts, null, null, false);
			}
			return units;
		}

		/// <summary>
		/// The units of the ids (those that exist), in the order of the ids, with the parts asked for.
		/// </summary>
		private async Task<List<TranslationUnit>> ReadUnitsAsync(int tmId, IEnumerable<int> ids, UnitParts parts,
			CultureCode sourceCulture = null, CultureCode targetCulture = null, bool cmIsPrecedingFollowing = false)
		{
			// Duplicate ids are dropped but the first-seen order is kept. For example, ids [7, 3,
			// 7, 9] give the order [7, 3, 9].
			List<int> order = ids.Distinct().ToList();
			Dictionary<int, TranslationUnit> found = new Dictionary<int, TranslationUnit>();
			using (new ConnectionScope(this))
			{
				// Chunks splits the ids so that each IN list stays within what one command can
				// take. Each chunk gets its own command and parameter list.
				foreach (List<int> chunk in Chunks(order))
				{
					using (SQLiteCommand cmd = CreateCommand(string.Empty))
					{
						cmd.CommandText = ForTm("SELECT " + UnitColumns + " FROM translation_units_%% WHERE id IN (" + AddList(cmd, "id", chunk) + ")", tmId);
						using (DbDataReader r = await cmd.ExecuteReaderAsync())
						{
							while (await r.ReadAsync())
							{
								TranslationUnit tu = ReadUnit(r, tmId);
								// Rows come back in database order, so they are keyed by id here
								// and put back into the callers' order below.
								found[tu.Id] = tu;
							}
						}
					}
				}
				// Ids with no row are skipped. With the order [7, 3, 9] and no unit 9, the result
				// is [7, 3].
				List<TranslationUnit> units = order.Where(found.ContainsKey).Select(id => found[id]).ToList();
				await AddPartsAsync(tmId, units, parts, sourceCulture, targetCulture, cmIsPrecedingFollowing);
				return units;
			}
		}

		/// <summary>
		/// Reads the field values, contexts (with the text of their segments, when asked for) and id contexts of the
		/// units. Contexts and id contexts are never left null.
		/// </summary>
		private async Task AddPartsAsync(int tmId, List<TranslationUnit> units, UnitParts parts,
			CultureCode sourceCulture, CultureCode targetCulture, bool cmIsPrecedingFollowing)
		{
			// ToDictionary fails on a repeated id. The units from ReadUnitsAsync are distinct by
			// id because their ids were.
			Dictionary<int, TranslationUnit> byId = units.ToDictionary(u => u.Id);
			foreach (List<int> chunk in Chunks(byId.Keys))
			{
				if ((parts & UnitParts.Attributes) != 0)
					await ReadValuesAsync(tmId, chunk, byId);
				// Only one of the two context queries runs. Content, when asked for, already adds
				// each context with its hashes, so running both would add each context twice.
				if ((parts & UnitParts.ContextContent) != 0)
					await ReadContextContentsAsync(tmId, chunk, byId, sourceCulture, targetCulture, cmIsPrecedingFollowing);
				else if ((parts & UnitParts.Contexts) != 0)
				{
					using (SQLiteCommand cmd = CreateCommand(string.Empty))
					{
						// ORDER BY rowid keeps the contexts in the order they were inserted.
						cmd.CommandText = ForTm("SELECT translation_unit_id, context1, context2 FROM contexts_%% WHERE translation_unit_id IN ("
							+ AddList(cmd, "tu", chunk) + ") ORDER BY rowid", tmId);
						using (DbDataReader r = await cmd.ExecuteReaderAsync())
							while (await r.ReadAsync())
								byId[GetInt32(r, 0)].AddContext(new TuContext(GetInt64(r, 1), GetInt64(r, 2)));
					}
				}
				if ((parts & UnitParts.IdContexts) != 0)
				{
					using (SQLiteCommand cmd = CreateCommand(string.Empty))
					{
						cmd.CommandText = ForTm("SELECT translation_unit_id, idcontext FROM idcontexts_%% WHERE translation_unit_id IN ("
							+ AddList(cmd, "tu", chunk) + ") ORDER BY rowid", tmId);
						using (DbDataReader r = await cmd.ExecuteReaderAsync())
							while (await r.ReadAsync())
								byId[GetInt32(r, 0)].AddIdContext(r.GetString(1));
					}
				}
			}
			// Runs for all units, whether or not contexts were asked for, so callers can read
			// Contexts and IdContexts without a null check.
			foreach (TranslationUnit tu in units)
			{
				if (tu.Contexts == null)
					tu.Contexts = new TuContexts();
				if (tu.IdContexts == null)
					tu.IdContexts = new TuIdContexts();
			}
		}

		/// <summary>
		/// The field values of the units, one attribute value a field: a multiple-valued field's values in an array, a
		/// picklist value by its id.
		/// </summary>
		private async Task ReadValuesAsync(int tmId, List<int> tuIds, Dictionary<int, TranslationUnit> units)
		{
			// There is one query per value table, and the four all give the same shape of row:
			// unit id, attribute id, the field's type from attributes_%%, and the stored value. A
			// picklist row holds only the picklist value id, so it goes through picklist_values_%%
			// to find the field it belongs to.
			string[] queries =
			{
				"SELECT a.translation_unit_id, a.attribute_id, d.type, a.value FROM string_attributes_%% a JOIN attributes_%% d ON d.id = a.attribute_id WHERE a.translation_unit_id IN ({0}) ORDER BY a.rowid",
				"SELECT a.translation_unit_id, a.attribute_id, d.type, a.value FROM numeric_attributes_%% a JOIN attributes_%% d ON d.id = a.attribute_id WHERE a.translation_unit_id IN ({0}) ORDER BY a.rowid",
				"SELECT a.translation_unit_id, a.attribute_id, d.type, a.value FROM date_attributes_%% a JOIN attributes_%% d ON d.id = a.attribute_id WHERE a.translation_unit_id IN ({0}) ORDER BY a.rowid",
				"SELECT a.translation_unit_id, p.attribute_id, d.type, a.picklist_value_id FROM picklist_attributes_%% a JOIN picklist_values_%% p ON p.id = a.picklist_value_id "
					+ "JOIN attributes_%% d ON d.id = p.attribute_id WHERE a.translation_unit_id IN ({0}) ORDER BY a.rowid"
			};
			List<(int tu, int attribute, FieldValueType type, object value)> rows = new List<(int, int, FieldValueType, object)>();
			foreach (string query in queries)
			{
				using (SQLiteCommand cmd = CreateCommand(string.Empty))
				{
					cmd.CommandText = ForTm(string.Format(query, AddList(cmd, "tu", tuIds)), tmId);
					using (DbDataReader r = await cmd.ExecuteReaderAsync())
					{
						while (await r.ReadAsync())
						{
							FieldValueType type = (FieldValueType)GetInt32(r, 2);
							object value;
							// The type read from the field definition picks how to read the value
							// column. Dates are marked as UTC. Both string kinds are read as text.
							// Anything else, numbers and picklist value ids alike, is read as an
							// int.
							switch (type)
							{
								case FieldValueType.DateTime:
									value = DateTime.SpecifyKind(r.GetDateTime(3), DateTimeKind.Utc);
									break;
								case FieldValueType.SingleString:
								case FieldValueType.MultipleString:
									value = r.GetString(3);
									break;
								default:
									value = GetInt32(r, 3);
									break;
							}
							rows.Add((GetInt32(r, 0), GetInt32(r, 1), type, value));
						}
					}
				}
			}
			// Rows are grouped by unit, field and type, so a field with several rows becomes one
			// AttributeValue. Within a group the rows keep their rowid order from one table.
			foreach (var field in rows.GroupBy(v => (v.tu, v.attribute, v.type)))
			{
				object value;
				switch (field.Key.type)
				{
					case FieldValueType.MultipleString:
						// A multiple-string field with rows "a" then "b" becomes string[] { "a",
						// "b" }. A multiple picklist field becomes an int[] of value ids in the
						// same way.
						value = field.Select(v => (string)v.value).ToArray();
						break;
					case FieldValueType.MultiplePicklist:
						value = field.Select(v => (int)v.value).ToArray();
						break;
					default:
						// A single-valued field with more than one row keeps only the first one
						// read.
						value = field.First().value;
						break;
				}
				units[field.Key.tu].Attributes.Add(new AttributeValue(field.Key.attribute, field.Key.type, value));
			}
		}

		/// <summary>
		/// The contexts of the units with the segments their hashes stand for, as far as the memory holds them: the
		/// preceding source segment, and the preceding target segment (or, matching on preceding and following
		/// source, the following source segment).
		/// </summary>
		private async Task ReadContextContentsAsync(int tmId, List<int> tuIds, Dictionary<int, TranslationUnit> units,
			CultureCode sourceCulture, CultureCode targetCulture, bool cmIsPrecedingFollowing)
		{
			// Both cultures are needed to load the segments. Units read without ContextContent
			// never reach this check.
			if (sourceCulture == null || targetCulture == null)
				throw new ArgumentException("Cultures must be supplied to retrieve context content");
			// With preceding-and-following matching, context2 is a source hash (the following
			// source segment). Otherwise it is a target hash, so the second join looks up the
			// matching side's hash column.
			string side = cmIsPrecedingFollowing ? "source" : "target";
			using (SQLiteCommand cmd = CreateCommand(string.Empty))
			{
				// The columns are laid out for ContextSegment: segment text at 3 and 7, then tags,
				// token data and serialization version after each. The joins are LEFT, so a
				// context whose hash no unit has still gives a row, with NULL text.
				cmd.CommandText = ForTm("SELECT c.translation_unit_id, c.context1, c.context2, s1.source_segment, s1.source_tags, s1.source_token_data, "
					+ "s1.serialization_version, s2." + side + "_segment, s2." + side + "_tags, s2." + side + "_token_data, s2.serialization_version "
					+ "FROM contexts_%% c "
					+ "LEFT JOIN translation_units_%% s1 ON s1.id = (SELECT x.id FROM translation_units_%% x WHERE x.source_hash = c.context1 LIMIT 1) "
					+ "LEFT JOIN translation_units_%% s2 ON s2.id = (SELECT x.id FROM translation_units_%% x WHERE x." + side + "_hash = c.context2 LIMIT 1) "
					+ "WHERE c.translation_unit_id IN (" + AddList(cmd, "tu", tuIds) + ") ORDER BY c.rowid", tmId);
				using (DbDataReader r = await cmd.ExecuteReaderAsync())
				{
					while (await r.ReadAsync())
					{
						TuContext context = new TuContext(GetInt64(r, 1), GetInt64(r, 2));
						context.Segment1 = ContextSegment(r, 3, sourceCulture, context.Context1);
						context.Segment2 = ContextSegment(r, 7, cmIsPrecedingFollowing ? sourceCulture : targetCulture, context.Context2);
						units[GetInt32(r, 0)].AddContext(context);
					}
				}
			}
		}

		/// <summary>
		/// The text is at ordinal, tags at ordinal + 1, token data at + 2 and serialization version
		/// at + 3. This matches the column order in ReadContextContentsAsync.
		/// </summary>
		private Core.Segment ContextSegment(DbDataReader r, int ordinal, CultureCode culture, long hash)
		{
			string text = GetText(r, ordinal);
			// A zero hash, or no unit in the memory holding that hash (so the text is NULL or
			// empty), gives a null segment rather than an error.
			if (hash == 0 || string.IsNullOrEmpty(text))
				return null;
			// Only serialization version 1 can be loaded here; any other version stops the whole
			// read with an exception.
			if (GetInt32(r, ordinal + 3) != 1)
				throw new TranslationMemoryException(string.Format("Unexpected segment serialization version: {0}", GetInt32(r, ordinal + 3)));
			Core.Segment segment = SegmentSerialization.Load(new Segment(0, 0, text, null, Bytes(r, ordinal + 1)), culture);
			byte[] tokens = Bytes(r, ordinal + 2);
			// Tokens are attached only when token data is present, so a segment stored without it
			// comes back with its text and tags only.
			if (tokens != null && tokens.Length > 0)
				segment.Tokens = TokenSerialization.LoadTokens(tokens, segment, CultureMetadataManager);
			return segment;
		}

		public async Task<TranslationUnit> GetTuAsync(FieldDefinitions fd, int tmId, int key, bool idContextMatch)
		{
			// Always reads the full set of parts whatever idContextMatch says. The result is null
			// when no unit has the key.
			return (await ReadUnitsAsync(tmId, new[] { key }, UnitParts.Full)).FirstOrDefault();
		}

		public Task<List<TranslationUnit>> GetFullTusByIdsAsync(FieldDefinitions fd, int tmId, HashSet<int> tuIds)
		{
			return ReadUnitsAsync(tmId, tuIds, UnitParts.Full);
		}

		public async Task<int> GetTuCountAsync(int tmId)
		{
			// Counts every unit of the memory, whatever its tokenization signature.
			using (new ConnectionScope(this))
				return Convert.ToInt32(await ScalarAsync("SELECT COUNT(*) FROM translation_units_%%", tmId));
		}

		/// <summary>
		/// The ids of the next units after the start (before it, going back; from the last when it is 0).
		/// </summary>
		public async Task<List<PersistentObjectToken>> GetTuIdsAsync(int tmId, int startAfter, int count, bool forward)
		{
			// Opened before the command so the command runs inside the scope. In
			// GetTusFilteredAsync this call runs inside an outer scope that is already open.
			using (new ConnectionScope(this))
			using (SQLiteCommand cmd = CreateCommand("SELECT id, guid FROM translation_units_%% WHERE " + PageCondition(forward), tmId))
			{
				Add(cmd, "@start_after", startAfter);
				Add(cmd, "@count", count);
				return await GetTuIds(cmd);
			}
		}

		/// <summary>
		/// Forward paging takes ids above the start in ascending order. Backward paging takes ids
		/// below it in descending order, with 0 meaning start from the highest id. For example,
		/// with ids 1 to 10, backward from 5 with count 2 gives 4 and 3, and backward from 0 gives
		/// 10 and 9.
		/// </summary>
		private static string PageCondition(bool forward)
		{
			return forward
				? "id > @start_after ORDER BY id LIMIT @count"
				: "(@start_after = 0 OR id < @start_after) ORDER BY id DESC LIMIT @count";
		}

		public Task<List<TranslationUnit>> GetTusAsync(FieldDefinitions fd, int tmId, int startAfter, int count, bool forward, bool idContextMatch,
			bool includeContextContent, TextContextMatchType textContextMatchType, CultureCode sourceCulture, CultureCode targetCulture)
		{
			return GetTusFilteredAsync(fd, tmId, null, startAfter, count, forward, idContextMatch, includeContextContent, textContextMatchType,
				sourceCulture, targetCulture);
		}

		/// <summary>
		/// The next units after the start (before it, going back) that meet the filter, at most count, in the order
		/// of the paging.
		/// </summary>
		public async Task<List<TranslationUnit>> GetTusFilteredAsync(FieldDefinitions fd, int tmId, FilterExpression filter, int startAfter, int count,
			bool forward, bool idContextMatch, bool includeContextContent, TextContextMatchType textContextMatchType,
			CultureCode sourceCulture, CultureCode targetCulture)
		{
			// Field values are always read because the filter may test them. Id contexts are read
			// only when idContextMatch is set; otherwise Row adds nothing.
			UnitParts parts = UnitParts.Attributes | (includeContextContent ? UnitParts.ContextContent : UnitParts.Contexts)
				| (idContextMatch ? UnitParts.IdContexts : UnitParts.Row);
			bool pf = textContextMatchType == TextContextMatchType.PrecedingAndFollowingSource;
			List<TranslationUnit> result = new List<TranslationUnit>();
			using (new ConnectionScope(this))
			{
				// Without a filter one page is read and the loop ends. With one, pages keep coming
				// until count units pass or the ids run out. Each page asks only for the
				// shortfall, so the result never exceeds count. For example, with count 10 and 6
				// passing on the first page, the next page asks for 4.
				while (result.Count < count)
				{
					List<PersistentObjectToken> page = await GetTuIdsAsync(tmId, startAfter, count - result.Count, forward);
					if (page.Count == 0)
						break;
					// The next page starts after the last id of this one, in the paging direction,
					// whether or not its units passed the filter.
					startAfter = page[page.Count - 1].Id;
					List<TranslationUnit> units = await ReadUnitsAsync(tmId, page.Select(t => t.Id), parts, sourceCulture, targetCulture, pf);
					result.AddRange(await FilterAsync(tmId, units, filter));
					if (filter == null)
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// The units of the ids that have a text context with the given first hash.
		/// </summary>
		public async Task<List<TranslationUnit>> GetTusAsync(FieldDefinitions fd, int tmId, List<Tuple<int, long, long>> tuAndHash, bool idContextMatch)
		{
			List<int> ids = new List<int>();
			using (new ConnectionScope(this))
			{
				foreach (Tuple<int, long, long> t in tuAndHash)
				{
					// One query per tuple: a unit is kept only if it has a text context whose
					// first hash equals Item2. A unit listed twice is read once, because
					// ReadUnitsAsync drops repeated ids.
					if (await ScalarAsync("SELECT 1 FROM contexts_%% WHERE translation_unit_id = @id AND context1 = @context1", tmId,
						("@id", t.Item1), ("@context1", t.Item2)) != null)
						ids.Add(t.Item1);
				}
				// Contexts are read as hashes only, without their segments. Id contexts are read
				// only when idContextMatch is set.
				return await ReadUnitsAsync(tmId, ids, UnitParts.Attributes | UnitParts.Contexts | (idContextMatch ? UnitParts.IdContexts : UnitParts.Row));
			}
		}

		/// <summary>
		/// The units that meet the filter (all without one), judged by their system fields, texts and field values.
		/// </summary>
		private async Task<List<TranslationUnit>> FilterAsync(int tmId, List<TranslationUnit> units, FilterExpression filter)
		{
			if (filter == null || units.Count == 0)
				return units;
			TranslationMemory tm = await GetTmAsync(tmId);
			// The field definitions are built from the memory and its attributes, so FilterValues
			// can turn stored attribute values into field values that the filter understands.
			FieldDefinitions fields = AnnotatedTmManager.ToSetup(tm, await GetAttributesAsync(tmId)).FieldDeclarations;
			// Units read without Attributes have no values yet, so their values are fetched here
			// before the filter sees them. A unit that has no values at all is queried again and
			// stays empty.
			if (units.Any(u => u.Attributes.Count == 0))
			{
				Dictionary<int, TranslationUnit> byId = units.Where(u => u.Attributes.Count == 0).ToDictionary(u => u.Id);
				foreach (List<int> chunk in Chunks(byId.Keys))
					await ReadValuesAsync(tmId, chunk, byId);
			}
			// The filter is applied to a platform-level unit built from each stored one, so it
			// sees loaded segments and system fields, not raw columns.
			return units.Where(u => filter.Evaluate(FilterValues(u, tm, fields))).ToList();
		}

		private static LanguagePlatform.TranslationMemory.TranslationUnit FilterValues(TranslationUnit s, TranslationMemory tm, FieldDefinitions fields)
		{
			LanguagePlatform.TranslationMemory.TranslationUnit tu = new LanguagePlatform.TranslationMemory.TranslationUnit
			{
				SourceSegment = SegmentSerialization.Load(s.Source, new CultureCode(tm.LanguageDirection.SourceCulture)),
				TargetSegment = SegmentSerialization.Load(s.Target, new CultureCode(tm.LanguageDirection.TargetCulture)),
				SystemFields = new SystemFields
				{
					CreationDate = s.CreationDate,
					CreationUser = s.CreationUser,
					ChangeDate = s.ChangeDate,
					ChangeUser = s.ChangeUser,
					UseDate = s.LastUsedDate,
					UseUser = s.LastUsedUser,
					UseCount = s.UsageCounter
				}
			};
			foreach (AttributeValue a in s.Attributes)
			{
				// A value whose field is no longer declared in the memory is left out, so the
				// filter treats it as absent.
				Field f = fields.Lookup(a.DeclarationId);
				if (f != null)
					tu.FieldValues.Add(ReadOnlyResourceManager.ToFieldValue(f, a));
			}
			return tu;
		}

		#endregion

		#region Writing

		/// <summary>
		/// Writes a batch of units: adds new ones, updates existing ones (found by id or guid; a unit not found is
		/// passed over), clears what their import parameters say and writes their fuzzy features, field values and
		/// contexts. Returns the ids of the units written, by guid.
		/// </summary>
		public async Task<Dictionary<Guid, int>> AddTusAsync((TranslationUnit tu, ImportParameters importParameters)?[] batchTUs, FuzzyIndexes indexes,
			long tokenizationSignatureHash, int tmid)
		{
			Dictionary<Guid, int> results = new Dictionary<Guid, int>();
			using (new ConnectionScope(this))
			{
				foreach ((TranslationUnit tu, ImportParameters importParameters)? entry in batchTUs)
				{
					// Null entries in the batch are skipped and give no result.
					if (entry == null)
						continue;
					TranslationUnit tu = entry.Value.tu;
					ImportParameters parameters = entry.Value.importParameters;
					// A partial update writes the unit's header only: it may clear nothing.
					CheckFlags(parameters.Type != ImportType.PartialUpdate || !(parameters.SourceChanged || parameters.TargetChanged
						|| parameters.DeleteContexts || parameters.DeleteIdContexts || parameters.DeleteAttribs));
					// A unit with no insert date gets the current time, normalized in the same way
					// as the other dates written.
					if (!tu.InsertDate.HasValue)
						tu.InsertDate = Normalize(DateTime.Now);
					int id;
					if (parameters.Type == ImportType.Add)
					{
						id = await InsertUnitAsync(tmid, tu, tokenizationSignatureHash);
					}
					else
					{
						// An existing unit is found by its id or, failing that, by its guid, so
						// units from another memory with only a guid can still update. If neither
						// matches, the entry is skipped and is missing from the result.
						object found = await ScalarAsync("SELECT id FROM translation_units_%% WHERE id = @id OR guid = @guid LIMIT 1", tmid,
							("@id", tu.Id), ("@guid", tu.Guid));
						if (found == null)
							continue;
						id = Convert.ToInt32(found);
						await UpdateUnitAsync(tmid, id, tu, parameters, indexes, tokenizationSignatureHash);
					}
					// A partial update leaves the features as they are. An add writes every index;
					// an update writes only the changed sides, whose old features UpdateUnitAsync
					// has just deleted.
					if (parameters.Type != ImportType.PartialUpdate)
						await WriteFeaturesAsync(tmid, id, tu, indexes, parameters.Type == ImportType.Add, parameters.SourceChanged, parameters.TargetChanged);
					// Values, contexts and id contexts are appended, not replaced. They replace
					// the old ones only when the Delete flags cleared those first in
					// UpdateUnitAsync.
					if (parameters.WriteAttribs)
						await WriteValuesAsync(tmid, id, tu.Attributes);
					if (parameters.WriteContexts && tu.Contexts != null)
						foreach (TuContext context in tu.Contexts.Values)
							await ExecuteAsync("INSERT INTO contexts_%% (translation_unit_id, context1, context2) VALUES (@id, @context1, @context2)", tmid,
								("@id", id), ("@context1", context.Context1), ("@context2", context.Context2));
					if (parameters.WriteIdContexts && tu.IdContexts != null)
						foreach (string idContext in tu.IdContexts.Values)
							await ExecuteAsync("INSERT INTO idcontexts_%% (translation_unit_id, idcontext) VALUES (@id, @idcontext)", tmid,
								("@id", id), ("@idcontext", idContext));
					// Dictionary.Add throws if two entries in one batch share a guid.
					results.Add(tu.Guid, id);
				}
			}
			return results;
		}

		private async Task<int> InsertUnitAsync(int tmId, TranslationUnit tu, long tokenizationSignatureHash)
		{
			// A null segment text is stored as an empty string. The tokenization signature is
			// stored with the row so that reindexing can later tell whether this row is stale.
			await ExecuteAsync("INSERT INTO translation_units_%% (guid, source_hash, source_segment, target_hash, target_segment, relaxed_hash, "
				+ "creation_date, creation_user, change_date, change_user, last_used_date, last_used_user, usage_counter, source_token_data, "
				+ "target_token_data, alignment_data, align_model_date, insert_date, serialization_version, source_tags, target_tags, format, origin, "
				+ "confirmationlevel, tokenization_sig_hash) VALUES (@guid, @source_hash, @source_segment, @target_hash, @target_segment, @relaxed_hash, "
				+ "@crd, @cru, @chd, @chu, @lud, @luu, @usc, @source_token_data, @target_token_data, @alignment_data, @align_model_date, @insert_date, "
				+ "@serialization_version, @source_tags, @target_tags, @format, @origin, @confirmationlevel, @sig_hash)", tmId,
				("@guid", tu.Guid), ("@source_hash", tu.Source.Hash), ("@source_segment", tu.Source.Text ?? string.Empty), ("@target_hash", tu.Target.Hash),
				("@target_segment", tu.Target.Text ?? string.Empty), ("@relaxed_hash", tu.Source.RelaxedHash), ("@crd", Normalize(tu.CreationDate)),
				("@cru", tu.CreationUser), ("@chd", Normalize(tu.ChangeDate)), ("@chu", tu.ChangeUser), ("@lud", Normalize(tu.LastUsedDate)),
				("@luu", tu.LastUsedUser), ("@usc", tu.UsageCounter), ("@source_token_data", tu.SourceTokenData), ("@target_token_data", tu.TargetTokenData),
				("@alignment_data", tu.AlignmentData), ("@align_model_date", tu.AlignModelDate.HasValue ? Normalize(tu.AlignModelDate.Value) : null),
				("@insert_date", Normalize(tu.InsertDate.Value)), ("@serialization_version", tu.SerializationVersion), ("@source_tags", tu.Source.SerializedTags),
				("@target_tags", tu.Target.SerializedTags), ("@format", (int)tu.Format), ("@origin", (int)tu.Origin),
				("@confirmationlevel", (int)tu.ConfirmationLevel), ("@sig_hash", tokenizationSignatureHash));
			// The new row's id is read right after the insert on the same connection.
			return (int)LastInsertRowId;
		}

		/// <summary>
		/// An update writes the unit's texts (token data only where given) and its header; a partial update its
		/// header only. Then what the parameters say is cleared: the fuzzy features of a changed side, the alignment
		/// fragments of a changed source, contexts, id contexts, field values.
		/// </summary>
		private async Task UpdateUnitAsync(int tmId, int id, TranslationUnit tu, ImportParameters parameters, FuzzyIndexes indexes, long tokenizationSignatureHash)
		{
			// Only a full update rewrites the texts and hashes. COALESCE keeps the stored token
			// data of a side whose new token data is null.
			if (parameters.Type == ImportType.Update)
			{
				await ExecuteAsync("UPDATE translation_units_%% SET source_hash = @source_hash, source_segment = @source_segment, target_hash = @target_hash, "
					+ "target_segment = @target_segment, relaxed_hash = @relaxed_hash, source_tags = @source_tags, target_tags = @target_tags, "
					+ "source_token_data = COALESCE(@source_token_data, source_token_data), target_token_data = COALESCE(@target_token_data, target_token_data), "
					+ "tokenization_sig_hash = @sig_hash WHERE id = @id", tmId,
					("@id", id), ("@source_hash", tu.Source.Hash), ("@source_segment", tu.Source.Text ?? string.Empty), ("@target_hash", tu.Target.Hash),
					("@target_segment", tu.Target.Text ?? string.Empty), ("@relaxed_hash", tu.Source.RelaxedHash), ("@source_tags", tu.Source.SerializedTags),
					("@target_tags", tu.Target.SerializedTags), ("@source_token_data", tu.SourceTokenData), ("@target_token_data", tu.TargetTokenData),
					("@sig_hash", tokenizationSignatureHash));
			}
			// The header is written for both update kinds, including the creation fields, which
			// UpdateTuHeaderAsync does not touch.
			await ExecuteAsync("UPDATE translation_units_%% SET creation_date = @crd, creation_user = @cru, change_date = @chd, change_user = @chu, "
				+ "last_used_date = @lud, last_used_user = @luu, usage_counter = @usc, format = @format, origin = @origin, "
				+ "confirmationlevel = @confirmationlevel WHERE id = @id", tmId,
				("@id", id), ("@crd", Normalize(tu.CreationDate)), ("@cru", tu.CreationUser), ("@chd", Normalize(tu.ChangeDate)), ("@chu", tu.ChangeUser),
				("@lud", Normalize(tu.LastUsedDate)), ("@luu", tu.LastUsedUser), ("@usc", tu.UsageCounter), ("@format", (int)tu.Format),
				("@origin", (int)tu.Origin), ("@confirmationlevel", (int)tu.ConfirmationLevel));
			// Only the index types of a changed side are deleted. AddTusAsync then writes new
			// features for those same types.
			foreach (FuzzyIndexes index in ChangedIndexes(indexes, parameters.SourceChanged, parameters.TargetChanged))
				await ExecuteAsync("DELETE FROM fuzzy_data_%% WHERE translation_unit_id = @id AND type = @type", tmId, ("@id", id), ("@type", (int)index));
			// The fragments depend on the source text, so they are dropped whenever the source
			// changes.
			if (parameters.SourceChanged)
				await ExecuteAsync("DELETE FROM fragments_%% WHERE translation_unit_id = @id", tmId, ("@id", id));
			if (parameters.DeleteContexts)
				await ExecuteAsync("DELETE FROM contexts_%% WHERE translation_unit_id = @id", tmId, ("@id", id));
			if (parameters.DeleteIdContexts)
				await ExecuteAsync("DELETE FROM idcontexts_%% WHERE translation_unit_id = @id", tmId, ("@id", id));
			if (parameters.DeleteAttribs)
				await DeleteValuesAsync(tmId, new[] { id }, null, null);
		}

		/// <summary>
		/// The memory's fuzzy indexes of the sides that changed.
		/// </summary>
		private static IEnumerable<FuzzyIndexes> ChangedIndexes(FuzzyIndexes indexes, bool sourceChanged, bool targetChanged)
		{
			// The four indexes are checked in a fixed order. For example, with indexes
			// SourceWordBased | TargetCharacterBased, source changed and target unchanged, only
			// SourceWordBased is yielded.
			foreach (FuzzyIndexes index in new[] { FuzzyIndexes.SourceWordBased, FuzzyIndexes.SourceCharacterBased, FuzzyIndexes.TargetCharacterBased, FuzzyIndexes.TargetWordBased })
			{
				bool source = index == FuzzyIndexes.SourceWordBased || index == FuzzyIndexes.SourceCharacterBased;
				// An index is yielded only if the memory has it and its side changed.
				if ((indexes & index) == index && (source ? sourceChanged : targetChanged))
					yield return index;
			}
		}

		/// <summary>
		/// The features of each of the memory's fuzzy indexes, for a new unit or the sides that changed; the length
		/// kept with them is how many distinct features the side has.
		/// </summary>
		private async Task WriteFeaturesAsync(int tmId, int id, TranslationUnit tu, FuzzyIndexes indexes, bool added, bool sourceChanged, bool targetChanged)
		{
			// A new unit counts as changed on both sides, so it gets features for every index the
			// memory has.
			foreach (FuzzyIndexes index in ChangedIndexes(indexes, added || sourceChanged, added || targetChanged))
				await InsertFeaturesAsync(tmId, id, index, Features(tu, index));
		}

		private static List<int> Features(TranslationUnit tu, FuzzyIndexes index)
		{
			switch (index)
			{
				case FuzzyIndexes.SourceWordBased:
					return tu.Source.Features;
				case FuzzyIndexes.SourceCharacterBased:
					return tu.Source.ConcordanceFeatures;
				case FuzzyIndexes.TargetCharacterBased:
					return tu.Target.ConcordanceFeatures;
				default:
					// The default branch serves TargetWordBased, the only index left after the
					// other three cases.
					return tu.Target.Features;
			}
		}

		private async Task InsertFeaturesAsync(int tmId, int id, FuzzyIndexes index, List<int> features)
		{
			// Duplicate features are stored once. For example, features [5, 5, 9] give two rows, 5
			// and 9, each with length 2. A null or empty list writes nothing.
			List<int> distinct = (features ?? new List<int>()).Distinct().ToList();
			if (distinct.Count == 0)
				return;
			using (SQLiteCommand cmd = CreateCommand("INSERT INTO fuzzy_data_%% (translation_unit_id, type, feature, length) VALUES (@id, @type, @feature, @length)", tmId))
			{
				Add(cmd, "@id", id);
				Add(cmd, "@type", (int)index);
				Add(cmd, "@length", distinct.Count);
				// One command is prepared and run once per feature, with only the feature
				// parameter changing between runs.
				SQLiteParameter feature = Add(cmd, "@feature", 0);
				foreach (int f in distinct)
				{
					feature.Value = f;
					await cmd.ExecuteNonQueryAsync();
				}
			}
		}

		private async Task WriteValuesAsync(int tmId, int id, List<AttributeValue> attributes)
		{
			foreach (AttributeValue a in attributes ?? new List<AttributeValue>())
			{
				// A multiple-valued field is split into one stored row per element; any other
				// field stores its single value.
				IEnumerable<object> values = a.Type == FieldValueType.MultipleString ? ((string[])a.Value).Cast<object>()
					: a.Type == FieldValueType.MultiplePicklist ? ((int[])a.Value).Cast<object>()
					: new[] { a.Value };
				foreach (object value in values)
				{
					// Dates are normalized like the other dates, strings are stored as text, and
					// every other type (numbers and picklist ids) is stored as an int.
					object stored = a.Type == FieldValueType.DateTime ? Normalize(Convert.ToDateTime(value))
						: a.Type == FieldValueType.SingleString || a.Type == FieldValueType.MultipleString ? Convert.ToString(value)
						: Convert.ToInt32(value);
					await InsertValueAsync(tmId, id, a.DeclarationId, a.Type, stored);
				}
			}
		}

		/// <summary>
		/// Writes the unit's header (system fields, format, origin, confirmation level) and, if asked, its field values
		/// in place of those it has; false when there is no such unit.
		/// </summary>
		public async Task<bool> UpdateTuHeaderAsync(TranslationUnit tu, bool rewriteAttributes)
		{
			int tmId = tu.TranslationMemoryId;
			using (new ConnectionScope(this))
			{
				// Creation date and user are not written here. Zero rows changed means no unit has
				// this id, and then the values are left alone too.
				if (await ExecuteAsync("UPDATE translation_units_%% SET change_date = @chd, change_user = @chu, last_used_date = @lud, last_used_user = @luu, "
					+ "usage_counter = @usc, format = @format, origin = @origin, confirmationlevel = @confirmationlevel WHERE id = @id", tmId,
					("@id", tu.Id), ("@chd", Normalize(tu.ChangeDate)), ("@chu", tu.ChangeUser), ("@lud", Normalize(tu.LastUsedDate)),
					("@luu", tu.LastUsedUser), ("@usc", tu.UsageCounter), ("@format", (int)tu.Format), ("@origin", (int)tu.Origin),
					("@confirmationlevel", (int)tu.ConfirmationLevel)) == 0)
					return false;
				if (rewriteAttributes)
				{
					// The old values are deleted before the new ones are written, so the unit ends
					// up with exactly tu.Attributes.
					await DeleteValuesAsync(tmId, new[] { tu.Id }, null, null);
					await WriteValuesAsync(tmId, tu.Id, tu.Attributes);
				}
				return true;
			}
		}

		/// <summary>
		/// Sets the given system fields (null leaves one as it is) on the units; returns those that exist.
		/// </summary>
		public async Task<IReadOnlyCollection<PersistentObjectToken>> EditTranslationUnitsSystemFieldsAsync(int tmId, IReadOnlyCollection<int> tuIds,
			SystemFieldsParameters systemFields)
		{
			List<PersistentObjectToken> result = new List<PersistentObjectToken>();
			using (new ConnectionScope(this))
			{
				foreach (List<int> chunk in Chunks(tuIds))
				{
					using (SQLiteCommand cmd = CreateCommand(string.Empty))
					{
						// The IN list parameters are added once and used by both the UPDATE and
						// the SELECT that follows on the same command.
						string ids = AddList(cmd, "tu", chunk);
						Add(cmd, "@cru", systemFields.CreationUser);
						Add(cmd, "@chu", systemFields.ChangeUser);
						Add(cmd, "@luu", systemFields.UseUser);
						Add(cmd, "@crd", systemFields.CreationDate.HasValue ? Normalize(systemFields.CreationDate.Value) : null);
						Add(cmd, "@chd", systemFields.ChangeDate.HasValue ? Normalize(systemFields.ChangeDate.Value) : null);
						Add(cmd, "@lud", systemFields.UseDate.HasValue ? Normalize(systemFields.UseDate.Value) : null);
						Add(cmd, "@usc", systemFields.UseCount);
						// COALESCE leaves a column as it is when its parameter is null. For
						// example, passing only a change user updates change_user and nothing
						// else.
						cmd.CommandText = ForTm("UPDATE translation_units_%% SET creation_user = COALESCE(@cru, creation_user), change_user = COALESCE(@chu, change_user), "
							+ "last_used_user = COALESCE(@luu, last_used_user), creation_date = COALESCE(@crd, creation_date), "
							+ "change_date = COALESCE(@chd, change_date), last_used_date = COALESCE(@lud, last_used_date), "
							+ "usage_counter = COALESCE(@usc, usage_counter) WHERE id IN (" + ids + ")", tmId);
						await cmd.ExecuteNonQueryAsync();
						// Only ids that exist come back, in id order within each chunk, so missing
						// ids are dropped from the result.
						cmd.CommandText = ForTm("SELECT id, guid FROM translation_units_%% WHERE id IN (" + ids + ") ORDER BY id", tmId);
						result.AddRange(await GetTuIds(cmd));
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Marks when the units were last found by a search.
		/// </summary>
		public async Task AddorUpdateLastSearchAsync(int tmId, HashSet<int> tuIds, DateTime lastSearch)
		{
			using (new ConnectionScope(this))
			{
				foreach (List<int> chunk in Chunks(tuIds))
				{
					using (SQLiteCommand cmd = CreateCommand(string.Empty))
					{
						// Every unit in every chunk gets the same normalized time.
						Add(cmd, "@last_search", Normalize(lastSearch));
						cmd.CommandText = ForTm("UPDATE translation_units_%% SET last_search_date = @last_search WHERE id IN (" + AddList(cmd, "tu", chunk) + ")", tmId);
						await cmd.ExecuteNonQueryAsync();
					}
				}
			}
		}

		#endregion

		#region Deleting

		public async Task<bool> DeleteTuAsync(int tmId, PersistentObjectToken key, TextContextMatchType textContextMatchType, bool deleteOrphanContexts = true)
		{
			List<PersistentObjectToken> deleted = await DeleteTusAsync(tmId, new List<PersistentObjectToken> { key }, textContextMatchType, deleteOrphanContexts);
			// True only if the unit existed and was deleted.
			return deleted.Count > 0;
		}

		/// <summary>
		/// Deletes the units (with their features, values and contexts); returns the ids of those deleted.
		/// </summary>
		public async Task<List<PersistentObjectToken>> DeleteTusAsync(int tmId, List<PersistentObjectToken> keys, TextContextMatchType textContextMatchType,
			bool deleteOrphanContexts = true)
		{
			List<PersistentObjectToken> deleted = new List<PersistentObjectToken>();
			using (new ConnectionScope(this))
			{
				foreach (List<int> chunk in Chunks(keys.Select(k => k.Id)))
				{
					using (SQLiteCommand cmd = CreateCommand(string.Empty))
					{
						string ids = AddList(cmd, "tu", chunk);
						// The ids are read before the delete so the result lists only units that
						// existed. Deleting them removes their rows from translation_units_%%
						// only.
						cmd.CommandText = ForTm("SELECT id, guid FROM translation_units_%% WHERE id IN (" + ids + ") ORDER BY id", tmId);
						deleted.AddRange(await GetTuIds(cmd));
						cmd.CommandText = ForTm("DELETE FROM translation_units_%% WHERE id IN (" + ids + ")", tmId);
						await cmd.ExecuteNonQueryAsync();
					}
				}
				// Passing false skips the cleanup, which suits callers that delete in several
				// batches and clean up once at the end.
				if (deleteOrphanContexts)
					await DeleteOrphanContextsAsync(tmId, textContextMatchType);
			}
			return deleted;
		}

		/// <summary>
		/// Deletes the next units after the start (before it, going back) that meet the filter, at most count; returns
		/// the ids of those deleted.
		/// </summary>
		public async Task<List<PersistentObjectToken>> DeleteTusFilteredAsync(int tmId, FilterExpression filter, int startAfter, int count, bool forward,
			TextContextMatchType textContextMatchType, bool deleteOrphanContexts = true)
		{
			using (new ConnectionScope(this))
			{
				// Reading with includeContextContent false, idContextMatch false and no cultures
				// is enough here, since only the ids and guids are used. The filter paging decides
				// which units are taken.
				List<TranslationUnit> units = await GetTusFilteredAsync(null, tmId, filter, startAfter, count, forward, false, false, textContextMatchType, null, null);
				return await DeleteTusAsync(tmId, units.Select(u => new PersistentObjectToken(u.Id, u.Guid)).ToList(), textContextMatchType, deleteOrphanContexts);
			}
		}

		/// <summary>
		/// Deletes the text and id contexts whose unit is gone (the tables' cascades normally leave none, but a file
		/// written without foreign keys on may hold some); returns how many.
		/// </summary>
		public async Task<int> DeleteOrphanContextsAsync(int tmId, TextContextMatchType textContextMatchType)
		{
			using (new ConnectionScope(this))
			{
				// The total is the number of text contexts deleted plus the number of id contexts
				// deleted.
				return await ExecuteAsync("DELETE FROM contexts_%% WHERE translation_unit_id NOT IN (SELECT id FROM translation_units_%%)", tmId)
					+ await ExecuteAsync("DELETE FROM idcontexts_%% WHERE translation_unit_id NOT IN (SELECT id FROM translation_units_%%)", tmId);
			}
		}

		#endregion

		#region Reindexing

		/// <summary>
		/// A row with no signature counts as stale, as does a row whose signature differs from the
		/// current one.
		/// </summary>
		private const string StaleSignature = "(tokenization_sig_hash IS NULL OR tokenization_sig_hash <> @sig_hash)";

		public async Task<bool?> GetReindexRequiredAsync(int tmId, long currentSignatureHash)
		{
			// Stops at the first stale row found. The result is true or false, never null.
			using (new ConnectionScope(this))
				return await ScalarAsync("SELECT 1 FROM translation_units_%% WHERE " + StaleSignature + " LIMIT 1", tmId, ("@sig_hash", currentSignatureHash)) != null;
		}

		public async Task<int> GetTuCountForReindexAsync(int tmId, long currentSignatureHash)
		{
			using (new ConnectionScope(this))
				return Convert.ToInt32(await ScalarAsync("SELECT COUNT(*) FROM translation_units_%% WHERE " + StaleSignature, tmId, ("@sig_hash", currentSignatureHash)));
		}

		/// <summary>
		/// The next units after the start whose tokenization signature is not the current one.
		/// </summary>
		public Task<List<TranslationUnit>> GetTusForReindexAsync(int tmId, int startAfter, int count, long currentSigHash)
		{
			// Only the unit rows are read, in ascending id order. Because a reindexed row is no
			// longer stale, callers page on by passing the last id they got.
			return QueryUnitsAsync(tmId, UnitParts.Row, "SELECT {0} FROM translation_units_%% WHERE id > @start_after AND " + StaleSignature
				+ " ORDER BY id LIMIT @count", ("@start_after", startAfter), ("@count", count), ("@sig_hash", currentSigHash));
		}

		/// <summary>
		/// Groups of units that share their source (or target) hash, in hash order; a group is left out when all its
		/// units carry the current tokenization signature.
		/// </summary>
		public async Task<List<int[]>> GetDuplicateSegmentHashesAsync(int tmId, bool target, long? currentSigHash)
		{
			string hash = target ? "target_hash" : "source_hash";
			List<(int id, long hash, long? sig)> rows = new List<(int, long, long?)>();
			using (new ConnectionScope(this))
			using (SQLiteCommand cmd = CreateCommand("SELECT id, " + hash + ", tokenization_sig_hash FROM translation_units_%% WHERE " + hash + " IN "
				+ "(SELECT " + hash + " FROM translation_units_%% GROUP BY " + hash + " HAVING COUNT(*) > 1) ORDER BY " + hash + ", id", tmId))
			using (DbDataReader r = await cmd.ExecuteReaderAsync())
			{
				while (await r.ReadAsync())
					rows.Add((GetInt32(r, 0), GetInt64(r, 1), r.IsDBNull(2) ? null : GetInt64(r, 2)));
			}
			return rows.GroupBy(row => row.hash)
				.Where(g => g.Any(row => !row.sig.HasValue || row.sig.Value != currentSigHash))
				.Select(g => g.Select(row => row.id).ToArray())
				.ToList();
		}

		/// <summary>
		/// The units of a group share their segment; each gets the text contexts the others have, so that a context
		/// match found through one of them is found through all. The lists are emptied.
		/// </summary>
		public void AddDeduplicatedContextHashes(int tmId, ref List<int[]> tuIdsWithDupSourceHashes, ref List<int[]> tuIdsWithDupTargetHashes)
		{
			using (new ConnectionScope(this))
			{
				// Source groups are done first, then target groups. A null list is skipped.
				foreach (List<int[]> groups in new[] { tuIdsWithDupSourceHashes, tuIdsWithDupTargetHashes })
				{
					if (groups == null)
						continue;
					foreach (int[] group in groups)
					{
						// Each statement shares contexts among the units of one chunk of a group.
						foreach (List<int> chunk in Chunks(group))
						{
							using (SQLiteCommand cmd = CreateCommand(string.Empty))
							{
								string ids = AddList(cmd, "tu", chunk);
								// For every unit in the chunk, this inserts each context held by
								// any unit in the chunk that the unit does not already have.
								// DISTINCT keeps one statement from inserting the same context
								// twice.
								cmd.CommandText = ForTm("INSERT INTO contexts_%% (translation_unit_id, context1, context2) "
									+ "SELECT DISTINCT u.id, c.context1, c.context2 FROM translation_units_%% u JOIN contexts_%% c ON c.translation_unit_id IN (" + ids + ") "
									+ "WHERE u.id IN (" + ids + ") AND NOT EXISTS (SELECT 1 FROM contexts_%% x WHERE x.translation_unit_id = u.id "
									+ "AND x.context1 = c.context1 AND x.context2 = c.context2)", tmId);
								// Runs without await, so each insert completes before the next
								// chunk.
								cmd.ExecuteNonQuery();
							}
						}
					}
					// The lists are emptied in place; the ref parameters still point to the same
					// lists.
					groups.Clear();
				}
			}
		}

		/// <summary>
		/// Writes the units' new hashes, texts, tags and token data (token data only where given) with the current
		/// tokenization signature, and puts their new fuzzy features in place of the old ones.
		/// </summary>
		public Task UpdateTuIndicesAsync(List<TranslationUnit> tus, FuzzyIndexes indexes, long tokenizationSignatureHash, TextContextMatchType textContextMatchType)
		{
			// The checks run before any awaiting, so a bad argument throws at the call rather than
			// inside the returned task. An empty or null list does nothing.
			if (tus == null || tus.Count == 0)
				return Task.CompletedTask;
			if (tus.Any(x => x.SerializationVersion != tus[0].SerializationVersion))
				throw new ArgumentException("All TUs must have the same serialization version!", nameof(tus));
			if (tus.Any(x => x.TranslationMemoryId != tus[0].TranslationMemoryId))
				throw new ArgumentException("All TUs must have the same TM id!", nameof(tus));
			return UpdateTuIndicesAsyncInternal(tus, indexes, tokenizationSignatureHash);
		}

		private async Task UpdateTuIndicesAsyncInternal(List<TranslationUnit> tus, FuzzyIndexes indexes, long tokenizationSignatureHash)
		{
			// All units share this memory id, as checked above.
			int tmId = tus[0].TranslationMemoryId;
			using (new ConnectionScope(this))
			{
				foreach (TranslationUnit tu in tus)
				{
					// Unlike UpdateUnitAsync, this also writes the serialization version, and it
					// leaves the header alone. COALESCE keeps stored token data that the unit does
					// not supply.
					await ExecuteAsync("UPDATE translation_units_%% SET source_hash = @source_hash, source_segment = @source_segment, target_hash = @target_hash, "
						+ "target_segment = @target_segment, relaxed_hash = @relaxed_hash, source_tags = @source_tags, target_tags = @target_tags, "
						+ "source_token_data = COALESCE(@source_token_data, source_token_data), target_token_data = COALESCE(@target_token_data, target_token_data), "
						+ "serialization_version = @serialization_version, tokenization_sig_hash = @sig_hash WHERE id = @id", tmId,
						("@id", tu.Id), ("@source_hash", tu.Source.Hash), ("@source_segment", tu.Source.Text ?? string.Empty), ("@target_hash", tu.Target.Hash),
						("@target_segment", tu.Target.Text ?? string.Empty), ("@relaxed_hash", tu.Source.RelaxedHash), ("@source_tags", tu.Source.SerializedTags),
						("@target_tags", tu.Target.SerializedTags), ("@source_token_data", tu.SourceTokenData), ("@target_token_data", tu.TargetTokenData),
						("@serialization_version", tu.SerializationVersion), ("@sig_hash", tokenizationSignatureHash));
					// Every old feature of the unit is deleted, not just the changed sides.
					// Passing added = true then writes all of the memory's indexes afresh.
					await ExecuteAsync("DELETE FROM fuzzy_data_%% WHERE translation_unit_id = @id", tmId, ("@id", tu.Id));
					await WriteFeaturesAsync(tmId, tu.Id, tu, indexes, true, true, true);
				}
			}
		}

		#endregion
	}
}
