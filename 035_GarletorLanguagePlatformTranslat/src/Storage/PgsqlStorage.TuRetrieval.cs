/*
 * Reads translation units from PostgreSQL through stored procedures and assembles them from
 * separate row sets: one main TU row set plus attribute, context, id-context and alignment rows,
 * joined back to their TUs through a map from TU id to list position. Attribute rows go through a
 * typed unpacking overload and then a grouping loop. That loop collects consecutive rows for the
 * same TU and attribute and hands each finished group to SetTuAttributes. The same partial class
 * holds maintenance calls: packing filter parameters, counting unaligned TUs, renaming attributes
 * and picklist values, checking the schema and version, and storing parameters. Each database call
 * runs inside a ConnectionScope. When the Npgsql type cache looks stale, a recovery path reopens
 * the connection and reloads the types.
 */
#region Using Directives
using NpgsqlTypes;
using Garletor.Core.FineGrainedAlignment;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryImpl.FGA;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Npgsql;

#endregion

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	internal partial class PgsqlStorage : DbStorage, IStorageAsync, IReadOnlyStorageAsync, IDisposable, IAlignableStorageAsync, IReadOnlyAlignableStorageAsync
	{
        /// <summary>
        /// Builds the TU list from a tuple of row arrays, any of which may be null. Main TU rows
        /// are turned into TUs first. Every other row set refers to its TU by translation_unit_id
        /// and is applied through tuIndex. When forwardSort is null, the list keeps the order of
        /// rows.tus.
        /// </summary>
        private List<TranslationUnit> PgsqlGetTUs(
            FieldDefinitions fd,
            bool? forwardSort,
            int tmId,
            (turow2[] tus,
                stringattribrow[] stringAttributes,
                datetimeattribrow2[] datetimeAttributes,
                numericattribrow[] numericAttributes,
                picklistattribrow[] picklistAttributes,
                contextrow[] contexts,
                idcontextrow[] idcontexts,
                contextcontentrow[] contextcontents,
                alignmentdatarow2[] alignmentdata)
                rows,
            CultureCode sourceCulture = null,
            CultureCode targetCulture = null,
            bool cmIsPrecedingFollowing = false)
        {
            // The three row sets that are fixed up here are adjusted before any of their values
            // are copied into TUs.
            FixupDateTime(rows.tus);
            FixupDateTime(rows.datetimeAttributes);
            FixupDateTime(rows.alignmentdata);
            // Get main TU rows:
            List<TranslationUnit> tus = new List<TranslationUnit>();
            // Maps a TU id to that TU's position in tus. Dictionary.Add throws on a duplicate id,
            // so each TU id may appear only once in rows.tus.
            Dictionary<int, int> tuIndex = new Dictionary<int, int>();
            if (rows.tus != null)
            {
                for (int i = 0; i < rows.tus.Length; i++)
                {
                    var tu = MakeTu(rows.tus[i]);
                    tuIndex.Add(tu.Id, tus.Count);
                    tus.Add(tu);
                    // Every TU is stamped with the TM id it was requested from, whatever the row
                    // holds.
                    tu.TranslationMemoryId = tmId;
                }
            }
            // With no TUs, no other row set is read. The empty list is returned without defaulting
            // Contexts or IdContexts.
            if (tus.Count <= 0) return tus;
            // Get all the other information that we need to build up:
            var helper = new FieldDefinitionsHelper(fd);
            // The string, date and numeric rows carry their attribute id directly, so these
            // lambdas ignore the helper argument. Picklist rows need the helper to find the
            // attribute that owns each item.
            PgsqlReadAttribs(rows.stringAttributes, (a, b) => UnpackAttribRow(a), tuIndex, tus, helper);
            PgsqlReadAttribs(rows.datetimeAttributes, (a, b) => UnpackAttribRow(a), tuIndex, tus, helper);
            PgsqlReadAttribs(rows.numericAttributes, (a, b) => UnpackAttribRow(a), tuIndex, tus, helper);
            PgsqlReadAttribs(rows.picklistAttributes, (a, b) => UnpackAttribRow(a,b), tuIndex, tus, helper);
            // Plain context rows carry only the two context values, so segments, versions, tags
            // and token data are passed as null or 0.
            if (rows.contexts != null)
            {
                for (int i = 0; i < rows.contexts.Length; i++)
                {
                    var r = rows.contexts[i];
                    ReadContext(r.context1, r.context2, 
                        null, null, null, null, 0, 0, null, null, null, null, cmIsPrecedingFollowing, tuIndex, tus, r.translation_unit_id);
                }
            }
            if (rows.contextcontents != null)
            {
                // Context content has to be rebuilt as segments in a culture, so both cultures are
                // required as soon as such rows are present, even if the array is empty.
                if (sourceCulture == null || targetCulture == null)
                    throw new ArgumentException("Cultures must be supplied to retrieve context content");
                for (int i = 0; i < rows.contextcontents.Length; i++)
                {
                    var r = rows.contextcontents[i];
                    ReadContext(r.context1, r.context2, 
                        sourceCulture, targetCulture, r.context1_segment, r.context2_segment,
                        r.context1_serialization_version, r.context2_serialization_version,
                        r.context1_tags, r.context2_tags, r.context1_token_data, r.context2_token_data,
                        cmIsPrecedingFollowing, tuIndex, tus, r.translation_unit_id);
                }
            }
            // After both context passes, any TU that got no context still gets an empty
            // TuContexts, so callers never see null there.
            foreach (var tu in tus)
            {
                if (tu.Contexts == null) tu.Contexts = new TuContexts();
            }
            if (rows.idcontexts != null)
            {
                for (int i=0; i < rows.idcontexts.Length; i++)
                {
                    var r = rows.idcontexts[i];
                    var tu_id = r.translation_unit_id;
                    // Rows whose TU id is not in this result are skipped. The second test confirms
                    // that the indexed TU really carries that id.
                    if (tuIndex.ContainsKey(tu_id) && tus[tuIndex[tu_id]].Id == tu_id)
                    {
                        tus[tuIndex[tu_id]].AddIdContext(r.idcontext);
                    }
                }
            }
            // As with contexts, TUs that got no id context receive an empty collection.
            foreach (var tu in tus)
            {
                if (tu.IdContexts == null) tu.IdContexts = new TuIdContexts();
            }
            if (rows.alignmentdata != null)
            {
                for (int i=0; i < rows.alignmentdata.Length; i++)
                {
                    var r = rows.alignmentdata[i];
                    var tu_id = r.translation_unit_id;
                    if (tuIndex.ContainsKey(tu_id) && tus[tuIndex[tu_id]].Id == tu_id)
                    {
                        // Alignment data, model date and insert date all come from the same
                        // alignment row. A later row for the same TU overwrites an earlier one.
                        tus[tuIndex[tu_id]].AlignmentData = r.alignment_data;
                        tus[tuIndex[tu_id]].AlignModelDate = r.align_model_date;
                        tus[tuIndex[tu_id]].InsertDate = rows.alignmentdata[i].insert_date;
                    }
                }
            }
            // true sorts by ascending Id and false by descending Id. For example, ids 7, 3, 9
            // become 3, 7, 9 when forwardSort is true.
            if (forwardSort.HasValue)
            {
                if (forwardSort.Value)
                    tus.Sort((x, y) => x.Id - y.Id);
                else
                    tus.Sort((x, y) => y.Id - x.Id);
            }
            return tus;
        }

        /// <summary>
        /// Each overload turns one typed attribute row into a common (TU id, attribute id, value)
        /// shape that PgsqlReadAttribs consumes.
        /// </summary>
        private (int tuid, int attribid, string value) UnpackAttribRow(stringattribrow r)
        {
            return (r.translation_unit_id, r.attribute_id, r.value);
        }

        private (int tuid, int attribid, DateTime value) UnpackAttribRow(datetimeattribrow2 r)
        {
            return (r.translation_unit_id, r.attribute_id, r.value);
        }

        private (int tuid, int attribid, int value) UnpackAttribRow(numericattribrow r)
        {
            return (r.translation_unit_id, r.attribute_id, r.value);
        }

        /// <summary>
        /// A picklist row stores only the picklist item id. The attribute id is looked up from that
        /// item through the field definitions, and the item id stays as the value.
        /// </summary>
        private (int tuid, int attribid, int value) UnpackAttribRow(picklistattribrow r, FieldDefinitionsHelper h)
        {
            return (r.translation_unit_id, h.AttribIdFromPicklistItemId(r.value), r.value);
        }

        /// <summary>
        /// The loop assumes rows for one TU and attribute arrive next to each other. A group is
        /// flushed when the TU id or attribute id changes, and once more after the last row. An id
        /// of 0 counts as "no previous row", so a change away from 0 does not flush. For example,
        /// rows (5,2,"a"), (5,2,"b"), (7,2,"c") of a MultipleString field flush TU 5 when the third
        /// row arrives and flush TU 7 after it.
        /// </summary>
        private void PgsqlReadAttribs<T, S>(
            T[] attribs, 
            Func<T, FieldDefinitionsHelper, (int tuid, int attribid, S value)> fn,
            Dictionary<int, int> tuIndex, 
            List<TranslationUnit> tus, 
            FieldDefinitionsHelper helper)
        {
            // A null or empty array sets no attributes on any TU.
            if (attribs == null || attribs.Length == 0) return;
            var strAttribs = new List<string>();
            var nsAttribs = new List<int>();
            object v = null;
            // The prev* values describe the group being built. They are passed to SetTuAttributes
            // when a new group begins.
            int prevTuId = 0, prevId = 0;
            string prevName = null;
            int prevType = 0;
            for (int i=0; i < attribs.Length; i++)
            {
                var r = fn(attribs[i], helper);
                var tuid = r.tuid;
                var id = r.attribid;
                var name = helper.FieldName(id);
                var type = helper.FieldValueType(id);
                // The flush happens before the prev* values are overwritten, so it describes the
                // earlier group and not the current row.
                if (((tuid != prevTuId) && (prevTuId != 0)) ||
                    ((id != prevId) && (prevId != 0)))
                    SetTuAttributes(tus, tuIndex, prevTuId, (prevType, prevName, prevId), nsAttribs, strAttribs, v);
                prevId = id;
                prevTuId = tuid;
                prevName = name;
                prevType = (int)type;
                var ftype = helper.FieldValueType(id);
                v = r.value;
                // Multi-value fields add to the shared lists and leave v as the raw value.
                // Single-value fields convert v to the CLR type of the field.
                switch (ftype)
                {
                    case FieldValueType.MultiplePicklist:
                        nsAttribs.Add(Convert.ToInt32(v));
                        break;
                    case FieldValueType.MultipleString:
                        strAttribs.Add(v.ToString());
                        break;
                    case FieldValueType.DateTime:
                        v = Convert.ToDateTime(v);
                        break;
                    case FieldValueType.SingleString:
                        v = v.ToString();
                        break;
                    case FieldValueType.SinglePicklist:
                    case FieldValueType.Integer:
                        v = Convert.ToInt32(v);
                        break;
                }
                // On the last row, prevType has already been set to this row's type, so the final
                // flush describes the current row.
                if (i == attribs.Length - 1)
                    SetTuAttributes(tus, tuIndex, tuid, (prevType, name, id), nsAttribs, strAttribs, v);
            }
        }

        public Task<List<TranslationUnit>> GetTusAsync(
            FieldDefinitions fd,
            int tmId, int startAfter, int count, bool forward, bool idContextMatch, bool includeContextContent,
            TextContextMatchType textContextMatchType,
            CultureCode sourceCulture, CultureCode targetCulture
        )
        {
            // Plain paging is the filtered query with a null filter, which sends an empty filter
            // parameter array.
            return GetTusFilteredAsync(
                fd, tmId, null, startAfter,
                count, forward, idContextMatch, includeContextContent,
                textContextMatchType, sourceCulture, targetCulture);
        }

        /// <summary>
        /// Looks up specific TUs, each paired with a context value, in one stored procedure call.
        /// Only Item1 and Item2 of each tuple go into the markers. No cultures are passed, and
        /// forwardSort is null, so the result keeps the order returned by the procedure.
        /// </summary>
        public async Task<List<TranslationUnit>> GetTusAsync(
            FieldDefinitions fd,
            int tmId, List<Tuple<int, long, long>> tuAndHash,
            bool idContextMatch
        )
        {
            var markers = new List<tuidwithcontext>();
            foreach (var t in tuAndHash)
            {
                markers.Add(new tuidwithcontext {id = t.Item1, context1 = t.Item2});
            }
            using (new ConnectionScope(this))
            {
                using (var searchCmd = CreateCommand("get_tus_with_context2_%%", tmId))
                {
                    searchCmd.CommandType = CommandType.StoredProcedure;
                    searchCmd.Parameters.AddWithValue("par_tuidswithcontext", markers.ToArray());
                    // ToShort turns the flag into the smallint form the procedure expects.
                    searchCmd.Parameters.AddWithValue("par_returnidcontext", ToShort(idContextMatch));
                    AddOutputParms(searchCmd);
                    return await PgsqlGetTUs(fd, null, tmId, searchCmd, null, null, false);
                }
            }
        }

        /// <summary>
        /// Pages through TUs after startAfter in the requested direction. Because forwardSort is
        /// passed as true, the returned list is always in ascending Id order, even when forward is
        /// false.
        /// </summary>
        public async Task<List<TranslationUnit>> GetTusFilteredAsync(
            FieldDefinitions fd,
            int tmId, FilterExpression filter,
            int startAfter, int count, bool forward, bool idContextMatch, bool includeContextContent,
            TextContextMatchType textContextMatchType,
            CultureCode sourceCulture, CultureCode targetCulture
        )
        {
            // Starting from the given start id, retrieve the next/previous N tus depending on whether forward is true or false
            using (new ConnectionScope(this))
            {
                using (var getTusCmd = CreateCommand("get_tus_ex_f4_%%", tmId))
                {
                    getTusCmd.CommandType = CommandType.StoredProcedure;
                    getTusCmd.Parameters.Add("par_start_after", NpgsqlDbType.Integer).Value = startAfter;
                    getTusCmd.Parameters.Add("par_count", NpgsqlDbType.Integer).Value = count;
                    getTusCmd.Parameters.Add("par_forward", NpgsqlDbType.Integer).Value = forward ? 1 : 0;
                    // Filter parameters go in before the context flags. A null filter still adds
                    // par_filterparam as an empty array.
                    UpdateCommandWithFilterParameters(filter, getTusCmd);
                    getTusCmd.Parameters.Add("par_returnidcontext", NpgsqlDbType.Integer).Value = idContextMatch ? 1 : 0;
                    getTusCmd.Parameters.Add("par_includecontextcontent", NpgsqlDbType.Integer).Value = includeContextContent ? 1 : 0;
                    // The text context mode is reduced to one flag: only
                    // PrecedingAndFollowingSource sets it. The same comparison is passed on so
                    // that context rows are read in the same mode.
                    getTusCmd.Parameters.Add(
                        "par_cm_is_preceding_following", NpgsqlDbType.Smallint).Value = 
                            ToShort(textContextMatchType == TextContextMatchType.PrecedingAndFollowingSource);
                    AddOutputParms(getTusCmd);
                    return await PgsqlGetTUs(fd, true, tmId, getTusCmd,
                        sourceCulture, targetCulture,
                        textContextMatchType == TextContextMatchType.PrecedingAndFollowingSource);
                }
            }
        }

        /// <summary>
        /// Turns a filter expression into a flat array of (type, value) pairs for the procedure.
        /// The type label names the category each string belongs to. The parameter is always added,
        /// so the procedure receives an empty array when filter is null.
        /// </summary>
        private void UpdateCommandWithFilterParameters(FilterExpression filter, NpgsqlCommand cmd)
        {
            var filterParams = new List<filterparam>();
            if (filter != null)
            {
                var filterBuilder = new SqlStorageFilterParameterBuilder(SqlStorageFilterParameterBuilder.DbType.postgreSql);
                filterBuilder.ProcessFilterExpression(filter);
                var systemFilters = filterBuilder.GetSystemFields();
                var numericFilters = filterBuilder.GetFieldValueTypeAttributes(FieldValueType.Integer);
                var dateFilters = filterBuilder.GetFieldValueTypeAttributes(FieldValueType.DateTime);
                var pickListFilters = filterBuilder.GetFieldValueTypeAttributes(FieldValueType.SinglePicklist);
                var multiPickListFilters = filterBuilder.GetFieldValueTypeAttributes(FieldValueType.MultiplePicklist);
                var stringFilters = filterBuilder.GetFieldValueTypeAttributes(FieldValueType.SingleString);
                var multiStringFilters = filterBuilder.GetFieldValueTypeAttributes(FieldValueType.MultipleString);
                var filterExp = filterBuilder.FilterExpression;
                var havingExp = filterBuilder.HavingExpression;
                // Categories are appended in a fixed order: system fields, then each attribute
                // type, then the filter and having expressions.
                AddSearchFilter(filterParams, systemFilters, "systemFields");
                AddSearchFilter(filterParams, dateFilters, "dateAttributes");
                AddSearchFilter(filterParams, numericFilters, "numericAttributes");
                AddSearchFilter(filterParams, pickListFilters, "singlePickListAttributes");
                AddSearchFilter(filterParams, multiPickListFilters, "multiPickListAttributes");
                AddSearchFilter(filterParams, stringFilters, "stringAttributes");
                AddSearchFilter(filterParams, multiStringFilters, "multiStringAttributes");
                // The single-string overload appends an entry unconditionally. A non-null filter
                // therefore always yields exactly one filterExpression and one havings entry, even
                // when the string is null.
                AddSearchFilter(filterParams, filterExp, "filterExpression");
                AddSearchFilter(filterParams, havingExp, "havings");
            }

            cmd.Parameters.AddWithValue("par_filterparam", filterParams.ToArray());
        }

        private static void AddSearchFilter(List<filterparam> filterParams, string filterParam, string filterName)
        {
            filterParams.Add(new filterparam {type = filterName, value = filterParam});
        }

        /// <summary>
        /// Each string in the collection becomes its own entry under the same collection name. An
        /// empty collection adds nothing.
        /// </summary>
        private void AddSearchFilter(
            List<filterparam> filterParams,
            IEnumerable<string> filterCollection, string collectionName)
        {
            foreach (var item in filterCollection)
            {
                AddSearchFilter(filterParams, item, collectionName);
            }
        }

        /// <summary>
        /// Fetches a page of TUs for reindexing using the current signature hash. Only main TU rows
        /// come back, with no attributes or contexts.
        /// </summary>
        public async Task<List<TranslationUnit>> GetTusForReindexAsync(
            int tmId, int startAfter, int count, long currentSigHash
        )
        {
            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("get_tus_for_reindex2_%%", tmId))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("par_sig_hash", NpgsqlDbType.Bigint).Value = currentSigHash;
                    cmd.Parameters.Add("par_start_after", NpgsqlDbType.Integer).Value = startAfter;
                    cmd.Parameters.Add("par_count", NpgsqlDbType.Integer).Value = count;
                    // If the scalar is not a turow2 array, tus is null and PgsqlGetTUs returns an
                    // empty list.
                    var tus = await cmd.ExecuteScalarAsync() as turow2[];
                    return PgsqlGetTUs(null, true, tmId, (tus, null, null, null, null, null, null, null, null));
                }
            }
        }

        /// <summary>
        /// Both Automatic and Manual count as FGA support. Any other setting means no alignment
        /// work.
        /// </summary>
        private async Task<bool> HasFgaSupport(int id)
        {
            var tm = await GetTmAsync(id);
            return tm.FGASupport == FGASupport.Automatic ||
                           tm.FGASupport == FGASupport.Manual;
        }

        /// <summary>
        /// Counts TUs still to be aligned. TMs without FGA support return 0 without opening a
        /// connection.
        /// </summary>
        public async Task<int> GetUnalignedCountAsync(int tmId, DateTime? modelDate)
        {
            // Do a quick check: if this TM isn't enabled for fga, no need to even execute the query
            if (!await HasFgaSupport(tmId)) return 0;
            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("get_unaligned_tu_count2_%%", tmId))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The model date is normalized before it is sent. When it is null, the
                    // parameter is left out.
                    if (modelDate != null)
                        cmd.Parameters.Add("par_model_date", NpgsqlDbType.TimestampTz).Value
                            = DateTimeUtilities.Normalize(modelDate.Value);
                    return Convert.ToInt32(await cmd.ExecuteScalarAsync());
                }
            }
        }

        /// <summary>
        /// Closing, reopening and reloading types must happen in this order, so that Npgsql reads
        /// the current type definitions from the server before the composites are mapped again.
        /// </summary>
        private async Task HandleStaleTypeCache()
        {
            // We can't get at the npgsql code internals to do the flush, but we can do
            // the necessary things here:
            LogManager.Logger.LogWarn("NOTE: exception suggests stale Npgsql type cache; reloading");
            var conn = NpgsqlConn;
            conn.Close();
            // Reopen the connection
            await conn.OpenAsync();
            conn.ReloadTypes();
            // Always needed when connection is reopened: due to the reload, types will be rebound to 
            // *new* objects, so we have to remap our composites again.
            RemapComposites();
        }

        /// <summary>
        /// Reads the schema version. Reading the turow2 array output makes Npgsql deserialize a
        /// composite type, so a stale type cache fails here early. After any of the handled
        /// failures, the version is read again through GetParameterInternal instead of rerunning
        /// the procedure.
        /// </summary>
        public override async Task<string> GetVersionAsync()
        {
            // Catch an exception due to wrong type cache.
            try
            {
                using (new ConnectionScope(this))
                {
                    using (var cmd = CreateCommand("get_version_and_check_type_cache2"))
                        // force type cache issue
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add(new NpgsqlParameter("current_version", ""))
                            .Direction = ParameterDirection.Output;
                        cmd.Parameters.Add(new NpgsqlParameter("type_cache_check", new List<turow2>().ToArray()))
                            .Direction = ParameterDirection.Output;
                        await cmd.ExecuteNonQueryAsync();
                        var ver = cmd.Parameters["current_version"].Value as string;
                        // Reading this value is what triggers deserialization of the composite
                        // array. Its contents are not used.
                        var dummy = cmd.Parameters["type_cache_check"].Value; // could be *anything*.
                        return ver;
                    }
                }
            }
            catch (Npgsql.TypeHandling.NpgsqlSafeReadException)
            {
                await HandleStaleTypeCache();
            }
            catch (Npgsql.PostgresException pe)
            {
                // Only internal errors with state XX000 are handled as a stale cache. Any other
                // PostgresException propagates.
                if (pe.SqlState == "XX000")
                {
                    // for some reason the above is missed out, but this exception
                    // suggests the same.
                    await HandleStaleTypeCache();
                    // thereafter, we can retry operation to get version.
                }
                else
                    throw;
            }
            catch (NotSupportedException)
            {
                // test for record oid=0 error next: handles cases when an existing open connection stays open after a schema change.
                await HandleStaleTypeCache();
                // thereafter, we can retry operation to get version.
            }
            // Reached only after one of the catch blocks has reloaded the types.
            return await GetParameterInternal(null, "VERSION");
        }

        /// <summary>
        /// This storage reports no flags support and GUID support, as fixed answers.
        /// </summary>
        public override bool HasFlags()
        {
            return false;
        }

        public override bool HasGuids()
        {
            return true;
        }

        /// <summary>
        /// Model building needs no preparation here. The returned task is already started and
        /// completes once its empty action runs.
        /// </summary>
        public Task PrepareForModelBuildAsync(int tmId)
        {
            var nullTask = new Task(() => { });
            nullTask.Start();
            return nullTask;
        }

        /// <summary>
        /// Recomputing frequencies is done entirely inside the stored procedure, and nothing is
        /// returned.
        /// </summary>
        public async Task RecomputeFrequenciesAsync(int tmId)
        {
            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("recompute_frequencies_%%", tmId, true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    await cmd.ExecuteNonQueryAsync();
                }
            }
        }

        /// <summary>
        /// Returns true when the procedure reports a positive count. A null scalar converts to 0
        /// and gives false.
        /// </summary>
        public async Task<bool> RenameAttributeAsync(int tmId, int attributeKey, string newName)
        {
            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("rename_attribute_%%", tmId, true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("par_id", NpgsqlDbType.Integer).Value = attributeKey;
                    cmd.Parameters.Add("par_newname", NpgsqlDbType.Varchar).Value = newName;
                    return Convert.ToInt32(await cmd.ExecuteScalarAsync()) > 0;
                }
            }
        }

        /// <summary>
        /// Returns the ids the procedure reports as its scalar int array. A null or DBNull result
        /// gives an empty set.
        /// </summary>
        public async Task<HashSet<int>> RenameAttributesAsync(int tmId, HashSet<int> tuIds, int fromAttributeId, int toAttributeId, int type)
        {
            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("rename_attributes2_%%", tmId))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("par_tu_ids", tuIds.ToArray());
                    cmd.Parameters.Add("par_from_attribute_id", NpgsqlDbType.Integer).Value = fromAttributeId;
                    cmd.Parameters.Add("par_to_attribute_id", NpgsqlDbType.Integer).Value = toAttributeId;
                    cmd.Parameters.Add("par_type", NpgsqlDbType.Integer).Value = type;
                    var res = await cmd.ExecuteScalarAsync();
                    return (res == null || res == DBNull.Value) ? new HashSet<int>() : new HashSet<int>(res as int[]);
                }
            }
        }

        /// <summary>
        /// Splits the value map into two parallel arrays. Each old value id and its new id share an
        /// index, so {3:9, 4:10} becomes froms [3,4] and tos [9,10].
        /// </summary>
        public async Task<HashSet<int>> RenameAttributesComplexAsync(int tmId, HashSet<int> tuIds, int fromAttributeId, int toAttributeId, Dictionary<int, int> valueIdMap)
        {
            var froms = new List<int>();
            var tos = new List<int>();
            foreach (var p in valueIdMap)
            {
                froms.Add(p.Key);
                tos.Add(p.Value);
            }
            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("rename_attributes_complex2_%%", tmId))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("par_tu_ids", tuIds.ToArray());
                    cmd.Parameters.Add("par_from_attribute_id", NpgsqlDbType.Integer).Value = fromAttributeId;
                    cmd.Parameters.Add("par_to_attribute_id", NpgsqlDbType.Integer).Value = toAttributeId;
                    cmd.Parameters.AddWithValue("par_fromvalue_ids", froms.ToArray());
                    cmd.Parameters.AddWithValue("par_tovalue_ids", tos.ToArray());
                    var res = await cmd.ExecuteScalarAsync();
                    return (res == null || res == DBNull.Value) ? new HashSet<int>() : new HashSet<int>(res as int[]);
                }
            }
        }

        /// <summary>
        /// Renames a picklist value by its old name. True means the procedure returned a positive
        /// count.
        /// </summary>
        public async Task<bool> RenamePicklistValueAsync(int tmId, int attributeId, string oldName, string newName)
        {
            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("rename_picklist_value_%%", tmId, true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("par_attribute_id", NpgsqlDbType.Integer).Value = attributeId;
                    cmd.Parameters.Add("par_oldname", NpgsqlDbType.Varchar).Value = oldName;
                    cmd.Parameters.Add("par_newname", NpgsqlDbType.Varchar).Value = newName;
                    return Convert.ToInt32(await cmd.ExecuteScalarAsync()) > 0;
                }
            }
        }

        /// <summary>
        /// Looks for a table named translation_memories in any schema except information_schema and
        /// pg_catalog. Finding one or more counts as the schema existing.
        /// </summary>
        public async Task<bool> SchemaExistsAsync()
        {
            const string sql = @"select count(*)
			   FROM pg_catalog.pg_tables
			WHERE schemaname != 'information_schema' AND
			schemaname != 'pg_catalog' 
			and tablename = 'translation_memories'";
            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand(sql))
                {
                    return Convert.ToInt32(await cmd.ExecuteScalarAsync()) > 0;
                }
            }
        }

        /// <summary>
        /// A null definition leaves bytes as null, so it is written as the column value instead of
        /// a serialized definition.
        /// </summary>
        public async Task SetAlignerDefinitionAsync(int tmId, AlignerDefinition definition)
        {
            byte[] bytes = null;
            if (definition != null)
                bytes = definition.ToSerialization();
            using (new ConnectionScope(this))
            {
                // Plain SQL rather than a stored procedure, matching the TM row by id.
                const string sql = "update translation_memories set aligner_definition = :par_aligner_definition where id = :par_id";
                using (var cmd = CreateCommand(sql, true))
                {
                    cmd.Parameters.Add("par_aligner_definition", NpgsqlDbType.Bytea).Value = bytes;
                    cmd.Parameters.Add("par_id", NpgsqlDbType.Integer).Value = tmId;
                    await cmd.ExecuteNonQueryAsync();
                }
            }
        }

        /// <summary>
        /// This overload passes null in place of a TM id. The other overload passes the given TM id
        /// to the same internal method.
        /// </summary>
        public Task SetParameterAsync(string name, string value)
        {
            return SetParameterInternal(null, name, value);
        }

        public Task SetParameterAsync(int tmId, string parameter, string value)
        {
            return SetParameterInternal(tmId, parameter, value);
        }
    }
}
