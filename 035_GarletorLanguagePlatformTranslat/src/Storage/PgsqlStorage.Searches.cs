/*
 * Runs translation memory deletions, duplicate, exact and fuzzy searches, alignment lookups and
 * attribute reads against PostgreSQL, mostly through stored procedures. Each public operation
 * opens a ConnectionScope on this storage, builds a command with CreateCommand (usually passing
 * the TM id with the procedure name), and binds typed Npgsql parameters, with booleans sent as 0/1
 * integers or as smallints through ToShort. Results come back in one of three ways: a data reader
 * handed to ReadPgsqlTusAsync, output parameters read by PgsqlGetTUs, or a scalar array of turow2
 * rows wrapped into the tuple form of PgsqlGetTUs. Fuzzy hits arrive as flat result rows and are
 * regrouped per segment index.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System;
using System.Threading.Tasks;
using Npgsql;
using NpgsqlTypes;
using Garletor.Core.FineGrainedAlignment;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.Async;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryImpl.FGA;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
    internal partial class PgsqlStorage : DbStorage, IStorageAsync, IReadOnlyStorageAsync, IDisposable, FGA.IAlignableStorageAsync, IReadOnlyAlignableStorageAsync
    {
        /// <summary>
        /// Reads every row of the caller's command as a pair of its first two columns, both read as
        /// strings, and returns them in reader order; the caller keeps ownership of the command,
        /// while the reader is disposed here.
        /// </summary>
        private static async Task<IReadOnlyCollection<(string, string)>> GetDeletedSchemaObjects(NpgsqlCommand cmd)
        {
            var results = new List<(string, string)>();

            using (var reader = await cmd.ExecuteReaderAsync())
            {
                while (await reader.ReadAsync())
                {
                    var fname = reader.GetString(0);
                    var ftype = reader.GetString(1);
                    results.Add((fname, ftype));
                }
            }

            return results;
        }

        /// <summary>
        /// Deletes one TU by routing it through the batch DeleteTusAsync. The result is true only
        /// when the returned list is non-null, non-empty and its first entry is non-null, so a key
        /// the procedure does not report back yields false.
        /// </summary>
        public async Task<bool> DeleteTuAsync(int tmId, PersistentObjectToken key,
            TextContextMatchType textContextMatchType, bool deleteOrphanContexts)
        {
            var result =
                await DeleteTusAsync(tmId, new List<PersistentObjectToken> { key }, textContextMatchType, deleteOrphanContexts);
            return result != null && result.Count > 0 && result[0] != null;
        }

        /// <summary>
        /// Deletes a batch of TUs by id in one stored-procedure call and returns the tokens the
        /// procedure reports through GetTuIds.
        /// </summary>
        public async Task<List<PersistentObjectToken>> DeleteTusAsync(int tmId, List<PersistentObjectToken> keys,
            TextContextMatchType textContextMatchType, bool deleteOrphanContexts)
        {
            var tuids = new List<int>();
            foreach (var t in keys)
            {
                tuids.Add(t.Id);
            }

            // An empty key list returns an empty result before any connection is opened or command
            // built.
            if (tuids.Count == 0)
            {
                return new List<PersistentObjectToken>();
            }

            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("delete_tus_%%", tmId, true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The ids go to the procedure as a single array parameter, so the whole batch
                    // is deleted in one round trip.
                    cmd.Parameters.AddWithValue("par_tu_ids", tuids.ToArray());
                    // The context match mode is reduced to a flag: 1 only for
                    // PrecedingAndFollowingSource, 0 for every other TextContextMatchType value.
                    cmd.Parameters.Add("par_cm_is_preceding_following", NpgsqlDbType.Smallint).Value =
                        ToShort(textContextMatchType == TextContextMatchType.PrecedingAndFollowingSource);
                    cmd.Parameters.Add("par_delete_orphan_contexts", NpgsqlDbType.Smallint).Value =
                        ToShort(deleteOrphanContexts);
                    return await GetTuIds(cmd);
                }
            }
        }

        /// <summary>
        /// Deletes up to count TUs that match the filter, paging from the startAfter id in the
        /// direction given by forward, and returns the deleted TU tokens.
        /// </summary>
        public async Task<List<PersistentObjectToken>> DeleteTusFilteredAsync(int tmId, FilterExpression filter, int startAfter, int count, bool forward,
            TextContextMatchType textContextMatchType, bool deleteOrphanContexts)
        {
            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("delete_tus_filtered2_%%", tmId, true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("par_start_after", NpgsqlDbType.Integer).Value = startAfter;
                    cmd.Parameters.Add("par_count", NpgsqlDbType.Integer).Value = count;
                    cmd.Parameters.Add("par_forward", NpgsqlDbType.Integer).Value = forward ? 1 : 0;

                    // Adds the filter's own parameters to the command between the paging
                    // parameters and the context parameters.
                    UpdateCommandWithFilterParameters(filter, cmd);

                    cmd.Parameters.Add("par_cm_is_preceding_following", NpgsqlDbType.Smallint).Value =
                        ToShort(textContextMatchType == TextContextMatchType.PrecedingAndFollowingSource);
                    cmd.Parameters.Add("par_delete_orphan_contexts", NpgsqlDbType.Smallint).Value =
                        ToShort(deleteOrphanContexts);

                    return await GetTuIds(cmd);
                }
            }
        }

        /// <summary>
        /// Detaches a resource from a TM and reports whether the procedure's scalar result is
        /// positive.
        /// </summary>
        public async Task<bool> DetachTmResourceAsync(int tmId, int resourceId)
        {
            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("delete_tm_resource", true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("par_tm_id", NpgsqlDbType.Integer).Value = tmId;
                    cmd.Parameters.Add("par_resource_id", NpgsqlDbType.Integer).Value = resourceId;
                    object n = await cmd.ExecuteScalarAsync ();
                    // Convert.ToInt32 turns a null scalar into 0, so a missing result reports
                    // false.
                    return (Convert.ToInt32(n) > 0);
                }
            }
        }

        /// <summary>
        /// Removes every TM and its per-TM schema, then runs the embedded drop script for the
        /// shared schema. The TM loop only runs when the get_tms2 procedure exists, so
        /// GetTmIdsAsync is attempted only on a schema that has it; the drop script and
        /// HandleSchemaChange run in every case.
        /// </summary>
        public async Task DropSchemaAsync()
        {
            if (await ProcedureExists("get_tms2"))
            {
                var tmIds = await GetTmIdsAsync();

                foreach (int id in tmIds)
                {
                    // Each TM is deleted before its schema is dropped; the order inside the loop
                    // is deletion first, schema second.
                    await DeleteTm(id, false);
                    await DeleteTmSchemaAsync(id);
                }
            }

            await ExecuteSchemaMultipleCommands("Garletor.LanguagePlatform.TranslationMemoryImpl.Storage.Pgsql.DropSchemaPgsql.sql", true);
            HandleSchemaChange(NpgsqlConn);
        }

        /// <summary>
        /// The as cast yields null when the current connection is not an NpgsqlConnection.
        /// </summary>
        NpgsqlConnection NpgsqlConn { get { return _conn as NpgsqlConnection; } }        

        /// <summary>
        /// Pages through duplicate TUs using the pair (lastHash, lastTuId) as the position to
        /// continue from, reading at most count rows in the direction given by forward.
        /// </summary>
        public async Task<List<TranslationUnit>> DuplicateSearchAsync(FieldDefinitions fd,
            int tmId, long lastHash, int lastTuId, int count, bool forward, bool targetSegments)
        {
            string spName = "duplicate_search2_%%";
            string param = "par_last_source_hash";
            // With targetSegments the target-side procedure is used and the hash cursor is bound
            // under the target hash name instead of the source hash name.
            if (targetSegments)
            {
                spName = "duplicate_search_target2_%%";
                param = "par_last_target_hash";
            }

            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand(spName, tmId, false))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(param, NpgsqlDbType.Bigint).Value = lastHash;
                    cmd.Parameters.Add("par_last_tu_id", NpgsqlDbType.Integer).Value = lastTuId;
                    cmd.Parameters.Add("par_count", NpgsqlDbType.Integer).Value = count;
                    cmd.Parameters.Add("par_forward", NpgsqlDbType.Integer).Value = forward ? 1 : 0;
                    
                    // Output parameters are registered so that PgsqlGetTUs can read the returned
                    // rows from them after the call.
                    AddOutputParms(cmd);

                    return await PgsqlGetTUs(fd, forward, tmId, cmd, null, null, false);
                }
            }
        }

        /// <summary>
        /// Looks up duplicates for many source/target hash pairs in one call and reads the matching
        /// TUs from the returned reader.
        /// </summary>
        public async Task<List<TranslationUnit>> DuplicateSearchAsync(int tmId, List<long> sourceHashes,
            List<long> targetHashes)
        {
            var searchinfo = new List<tuidhashes>();

            // Pairs are formed by index and the loop length comes from sourceHashes, so
            // targetHashes needs at least as many entries or its indexer throws
            // ArgumentOutOfRangeException; extra target hashes are ignored.
            for (var i = 0; i < sourceHashes.Count; i++)
            {
                var info = new tuidhashes();
                info.sourcehash = sourceHashes[i];
                info.targethash = targetHashes[i];
                searchinfo.Add(info);
            }

            var spName = "batch_duplicate_search_%%";

            using (new ConnectionScope(this))
            {
                using (var searchCmd = CreateCommand(spName, tmId, false))
                {
                    searchCmd.CommandType = CommandType.StoredProcedure;
                    // The whole list of pairs goes as one parameter, so all lookups share a single
                    // round trip.
                    searchCmd.Parameters.AddWithValue("par_tuid_hashes", searchinfo);
                    using (DbDataReader dr = await searchCmd.ExecuteReaderAsync())
                    {
                        return await ReadPgsqlTusAsync(dr, spName);
                    }
                }
            }
        }

        /// <summary>
        /// Returns TUs whose source hash is in the given list and that pass the filter, read
        /// directly from the procedure's result set.
        /// </summary>
        public async Task<List<TranslationUnit>> ExactSearchAsync(int tmId, List<long> sourceHashes, FilterExpression filter)
        {
            var spName = "batch_exact_search5_%%";

            using (new ConnectionScope(this))
            {
                using (var searchCmd = CreateCommand(spName, tmId, false))
                {
                    searchCmd.CommandType = CommandType.StoredProcedure;
                    searchCmd.Parameters.AddWithValue("par_source_hashes", sourceHashes.ToArray());

                    UpdateCommandWithFilterParameters(filter, searchCmd);

                    using (DbDataReader dr = await searchCmd.ExecuteReaderAsync())
                    {
                        return await ReadPgsqlTusAsync(dr, spName);
                    }
                }
            }
        }

        /// <summary>
        /// Returns up to maxHits TUs whose source hash matches one of the given hashes, filtered by
        /// hardFilter, with results reordered by SortSubsegMatches before returning.
        /// </summary>
        public async Task<List<TranslationUnit>> ExactSearchAsync(FieldDefinitions fd, int tmId, List<long> sourceHashes,
            int maxHits, FilterExpression hardFilter, bool needAttribs)
        {
            // Repeated hashes are collapsed first, so for input [7, 7, 9] only the two values 7
            // and 9 are sent.
            var sh = new HashSet<long>();

            foreach (long l in sourceHashes)
            {
                if (!sh.Contains(l))
                {
                    sh.Add(l);
                }
            }

            using (new ConnectionScope(this))
            {
                using (var searchCmd = CreateCommand("tm_tdb_search3_%%", tmId, false))
                {
                    searchCmd.CommandType = CommandType.StoredProcedure;
                    searchCmd.Parameters.AddWithValue("par_source_hashes", sh.ToArray());
                    searchCmd.Parameters.Add("par_count", NpgsqlDbType.Integer).Value = maxHits;
                    UpdateCommandWithFilterParameters(hardFilter, searchCmd);
                    // needAttribs is sent as 1 or 0 and decides whether the procedure is asked for
                    // attribute data alongside the TUs.
                    searchCmd.Parameters.Add("par_needattribs", NpgsqlDbType.Integer).Value = needAttribs ? 1 : 0;
                    AddOutputParms(searchCmd);

                    // The procedure returns its data through the output parameters added above, so
                    // the command is run without a reader and PgsqlGetTUs then reads those
                    // parameters.
                    await searchCmd.ExecuteNonQueryAsync();
                    
                    var results = await PgsqlGetTUs(fd, null, tmId, searchCmd, null, null, false);

                    // Sorting happens in place on the list that is then returned.
                    SortSubsegMatches(results);
                    
                    return results;
                }
            }
        }

        /// <summary>
        /// Has no body; calling it has no effect.
        /// </summary>
        public void Flush()
        {
        }

        /// <summary>
        /// Converts each date-time attribute value to UTC in place; a null array is left alone.
        /// </summary>
        private static void FixupDateTime(datetimeattribrow2[] rows)
        {
            if (rows == null)
            {
                return;
            }

            foreach (var row in rows)
            {
                // ToUniversalTime treats a value of Unspecified kind as local time and leaves a
                // value already of Utc kind unchanged.
                row.value = row.value.ToUniversalTime();
            }
        }

        /// <summary>
        /// Converts the creation, change and last-used dates of each TU row to UTC in place, and
        /// the insert date only when it has a value.
        /// </summary>
        private static void FixupDateTime(turow2[] turows)
        {
            if (turows == null)
            {
                return;
            }

            foreach (var row in turows)
            {
                row.creation_date = row.creation_date.ToUniversalTime();
                row.change_date = row.change_date.ToUniversalTime();
                row.last_used_date = row.last_used_date.ToUniversalTime();
                if (row.insert_date != null)
                {
                    row.insert_date = row.insert_date.Value.ToUniversalTime();
                }
            }
        }

        /// <summary>
        /// Converts each alignment row's insert date to UTC in place; a null array is left alone.
        /// </summary>
        private static void FixupDateTime(alignmentdatarow2[] rows)
        {
            if (rows == null)
            {
                return;
            }

            foreach (var row in rows)
            {
                row.insert_date = row.insert_date.ToUniversalTime();
            }
        }

        /// <summary>
        /// Sends all search requests to the database in a single message.
        /// </summary>
        /// <param name="minScore"> in the pgsql datatype the score is an integer </param>
        public async Task<Dictionary<int, List<TranslationUnit>>> FuzzySearchAsync(int tmId,
            Dictionary<int, List<int>> features, int minScore, int maxHits,
            FilterExpression hardFilter, bool isConcordance, FuzzyIndexes index)
        {
            // Flattens the per-segment feature lists into one row per (segment index, feature),
            // e.g. {0: [5, 7], 1: []} becomes (0, 5) and (0, 7), with segment 1 skipped because
            // its list is empty.
            var fsi = new List<fuzzysearchinfo>();

            foreach(var kvp in features)
            {
                if (kvp.Value.Count == 0)
                {
                    continue;
                }

                foreach(int featureId in kvp.Value)
                {
                    var info = new fuzzysearchinfo();
                    info.segmentix = kvp.Key;
                    info.feature = featureId;
                    fsi.Add(info);
                }                
            }

            var results = new Dictionary<int, List<TranslationUnit>>();

            // When no segment has any feature the empty dictionary is returned without touching
            // the database.
            if (fsi.Count == 0)
            {
                return results;
            }

            var spName = "batch_fuzzy_search5_%%";

            using (new ConnectionScope(this))
            {
                using (CreateCommand("", tmId, false)) //call this first to force schema migrate
                {
                    using (var searchCmd = CreateCommand(spName, tmId, false))
                    {
                        searchCmd.CommandType = CommandType.StoredProcedure;
                        searchCmd.Parameters.AddWithValue("par_searchinfo", fsi);
                        searchCmd.Parameters.Add("par_minscore", NpgsqlDbType.Integer).Value = minScore;
                        searchCmd.Parameters.Add("par_pagesize", NpgsqlDbType.Integer).Value = maxHits;
                        searchCmd.Parameters.Add("par_isconcordance", NpgsqlDbType.Integer).Value =
                            isConcordance ? 1 : 0;
                        // The fuzzy index choice is sent as the integer value of the FuzzyIndexes
                        // enum.
                        searchCmd.Parameters.Add("par_type", NpgsqlDbType.Integer).Value = (int) index;
                        UpdateCommandWithFilterParameters(hardFilter, searchCmd);
                        // Both output parameters are seeded with empty arrays so their element
                        // types are known when they are bound; the procedure fills them with the
                        // matched TU rows and with the segment-to-TU result pairs.
                        var parm1 = searchCmd.Parameters.Add(new NpgsqlParameter("par_tus", new List<turow2>().ToArray()));
                        parm1.Direction = ParameterDirection.Output;
                        var parm2 = searchCmd.Parameters.Add(new NpgsqlParameter("par_results", new List<batchfuzzyresult>().ToArray()));
                        parm2.Direction = ParameterDirection.Output;

                        await searchCmd.ExecuteNonQueryAsync();

                        // The as casts leave tuRows or resultsRows null when the procedure returns
                        // something other than the expected array type.
                        var tuRows = searchCmd.Parameters["par_tus"].Value as turow2[];
                        var resultsRows = searchCmd.Parameters["par_results"].Value as batchfuzzyresult[];

                        // Only the TU rows are supplied; the other eight slots of the tuple are
                        // null, and this overload returns the converted list directly rather than
                        // a task.
                        var tus = PgsqlGetTUs(null, null, tmId, (tuRows, null, null, null, null, null, null, null, null), null, null, false);
                    
                        PopulateFuzzyResults(results, resultsRows, tus);
                        return results;
                    }
                }
            }
        }

        /// <summary>
        /// Regroups flat fuzzy result rows into per-segment lists by looking each row's tuid up in
        /// the converted TUs. TU ids must be distinct, since Dictionary.Add throws on a repeated
        /// key. A result row whose tuid is not among the TUs is skipped, though its segment still
        /// gets an entry, possibly an empty list. Example: rows (0, 12), (0, 40), (2, 12) with TUs
        /// 12 and 40 give {0: [TU12, TU40], 2: [TU12]}. Order within a segment follows the result
        /// rows, and a null row array leaves the dictionary unchanged.
        /// </summary>
        private static void PopulateFuzzyResults(Dictionary<int, List<TranslationUnit>> results, batchfuzzyresult[] resultrows, List<TranslationUnit> tus)
        {
            var tuidhash = new Dictionary<int, TranslationUnit>();
            foreach (var tu in tus)
            {
                tuidhash.Add(tu.Id, tu);
            }

            if (resultrows != null)
            {
                foreach (var reader in resultrows)
                {
                    List<TranslationUnit> segmentresults;
                    if (!results.TryGetValue(reader.segmentix, out segmentresults))
                    {
                        segmentresults = new List<TranslationUnit>();
                        results.Add(reader.segmentix, segmentresults);
                    }

                    TranslationUnit tu;
                    if (tuidhash.TryGetValue(reader.tuid, out tu))
                    {
                        segmentresults.Add(tu);
                    }
                }
            }
        }

        /// <summary>
        /// Fetches a page of TUs for alignment starting after the id startAfter; the procedure
        /// returns the rows as a single scalar array.
        /// </summary>
        private async Task<List<TranslationUnit>> GetAlignableTusAsyncInternal(int tmId, int startAfter, int count, bool unalignedOnly, bool unalignedOrPostdated)
        {
            using (new ConnectionScope(this))
            {
                using (var getTusCmd = CreateCommand("get_tus_toalign2_%%", tmId, false))
                {
                    getTusCmd.CommandType = CommandType.StoredProcedure;
                    getTusCmd.Parameters.Add("par_start_after", NpgsqlDbType.Integer).Value = startAfter;
                    getTusCmd.Parameters.Add("par_count", NpgsqlDbType.Integer).Value = count;
                    getTusCmd.Parameters.Add("par_unalignedorpostdated", NpgsqlDbType.Integer).Value = unalignedOrPostdated ? 1 : 0;
                    getTusCmd.Parameters.Add("par_unaligned", NpgsqlDbType.Integer).Value = unalignedOnly ? 1 : 0;
                    // If the scalar is not a turow2 array the cast gives null, which is passed on
                    // to PgsqlGetTUs as the row array.
                    var barr = await getTusCmd.ExecuteScalarAsync() as turow2[];
                    return PgsqlGetTUs(null, true, tmId, (barr, null, null, null, null, null, null, null, null), null, null, false);
                }
            }
        }

        /// <summary>
        /// Rejects asking for both unaligned-only and unaligned-or-postdated TUs. The method is not
        /// async, so the ArgumentException is thrown at call time rather than stored in the
        /// returned task.
        /// </summary>
        public Task<List<TranslationUnit>> GetAlignableTusAsync(int tmId, int startAfter, int count, bool unalignedOnly, bool unalignedOrPostdated)
        {
            if (unalignedOnly && unalignedOrPostdated)
            {
                throw new ArgumentException("GetAlignableTus - unalignedOnly && unalignedOrPostdated");
            }
            return GetAlignableTusAsyncInternal(tmId, startAfter, count, unalignedOnly, unalignedOrPostdated);
        }

        /// <summary>
        /// Fetches the TUs with the given ids for alignment, reading them from the single array the
        /// procedure returns.
        /// </summary>
        public async Task<List<TranslationUnit>> GetAlignableTusAsync(int tmId, HashSet<int> tuIds)
        {
            using (new ConnectionScope(this))
            {
                using (var retrievalCmd = CreateCommand("get_tus_by_ids2_%%", tmId, false))
                {
                    retrievalCmd.CommandType = CommandType.StoredProcedure;
                    retrievalCmd.Parameters.AddWithValue("par_tu_ids", tuIds.ToArray());
                    var barr = await retrievalCmd.ExecuteScalarAsync() as turow2[];
                    return PgsqlGetTUs(null, true, tmId, (barr, null, null, null, null, null, null, null, null), null, null, false);
                }
            }
        }

        /// <summary>
        /// Counts aligned TUs whose alignment predates modelDate, returning 0 without a query when
        /// the TM lacks FGA support.
        /// </summary>
        public async Task<int> GetAlignedPredatedTranslationUnitCountAsync(int tmId, DateTime modelDate)
        {
            if (!await HasFgaSupport(tmId))
            {
                return 0;
            }

            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("get_aligned_predated_tu_count2_%%", tmId, false))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("par_model_date", NpgsqlDbType.TimestampTZ).Value = Normalize(modelDate);

                    var count = await cmd.ExecuteScalarAsync();
                    return Convert.ToInt32(count);
                }
            }
        }

        /// <summary>
        /// Loads a TM's aligner definition by plain SQL rather than a procedure. The interpolated
        /// {2} and {3} become the literal numbers in the text, so only TMs whose fga_support equals
        /// one of them are matched. No matching row, or a NULL column, returns null; otherwise the
        /// stored bytes are deserialized.
        /// </summary>
        public async Task<AlignerDefinition> GetAlignerDefinitionAsync(int tmId)
        {
            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand($@"select aligner_definition from translation_memories 
                                        where (fga_support = {2} or fga_support = {3})
                                        and id = " + tmId, false))
                {
                    using (var dr = await cmd.ExecuteReaderAsync())
                    {
                        if (!await dr.ReadAsync())
                        {
                            return null;
                        }
                        if (await dr.IsDBNullAsync(0))
                        {
                            return null;
                        }
                        else
                        {
                            return AlignerDefinition.FromSerialization(await dr.GetFieldValueAsync<byte[]>(0));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the alignment timestamp of each TU in the given id set, read from the
        /// procedure's rows by GetAlignmentTimestamps.
        /// </summary>
        public async Task<List<(int tuid, DateTime modeldate)>> GetAlignmentTimestampsAsync(int tmId, HashSet<int> tuIds)
        {
            using (new ConnectionScope(this))
            {
                using (var getTusCmd = CreateCommand("getalignmenttimestampsbyids2_%%", tmId, false))
                {
                    getTusCmd.CommandType = CommandType.StoredProcedure;
                    getTusCmd.Parameters.AddWithValue("par_tu_ids", tuIds.ToArray());
                    return await GetAlignmentTimestamps(getTusCmd);
                }
            }
        }

        /// <summary>
        /// Returns a page of TU alignment timestamps after startAfter, sending modelDate as a
        /// normalized timestamp with time zone.
        /// </summary>
        public async Task<List<(int tuid, DateTime modeldate)>> GetAlignmentTimestampsAsync(int tmId, int startAfter, int count, DateTime modelDate)
        {
            using (new ConnectionScope(this))
            {
                using (var getTusCmd = CreateCommand("get_alignment_timestamps_paginated2_%%", tmId, false))
                {
                    getTusCmd.CommandType = CommandType.StoredProcedure;
                    getTusCmd.Parameters.Add("par_start_after", NpgsqlDbType.Integer).Value = startAfter;
                    getTusCmd.Parameters.Add("par_count", NpgsqlDbType.Integer).Value = count;
                    getTusCmd.Parameters.Add("par_model_date", NpgsqlDbType.TimestampTZ).Value = DateTimeUtilities.Normalize(modelDate);
                    return await GetAlignmentTimestamps(getTusCmd);
                }
            }
        }

        /// <summary>
        /// Looks up one attribute by name; cmd1 finds the attribute and cmd2 fetches its picklist.
        /// The picklist parameter is added without a value here, and both commands are handed
        /// together to GetAttribute.
        /// </summary>
        public async Task<AttributeDeclaration> GetAttributeAsync(int tmId, string name)
        {
            using (new ConnectionScope(this))
            {
                using (var cmd1 = CreateCommand("get_attributes_%%", tmId, false))
                {
                    using (var cmd2 = CreateCommand("get_attribute_picklist_%%", tmId, false))
                    {
                        cmd1.CommandType = CommandType.StoredProcedure;
                        cmd1.Parameters.Add("par_name", NpgsqlDbType.Varchar).Value = name;

                        cmd2.CommandType = CommandType.StoredProcedure;
                        cmd2.Parameters.Add("par_attribute_id", NpgsqlDbType.Integer);
                        return await GetAttribute(cmd1, cmd2, tmId);
                    }
                }
            }
        }

        /// <summary>
        /// Same as the name lookup, except cmd1 selects the attribute by id.
        /// </summary>
        public async Task<AttributeDeclaration> GetAttributeAsync(int tmId, int id)
        {
            using (new ConnectionScope(this))
            {
                using (var cmd1 = CreateCommand("get_attributes_%%", tmId, false))
                {
                    using (var cmd2 = CreateCommand("get_attribute_picklist_%%", tmId, false))
                    {
                        cmd1.CommandType = CommandType.StoredProcedure;
                        cmd1.Parameters.Add("par_id", NpgsqlDbType.Integer).Value = id;

                        cmd2.CommandType = CommandType.StoredProcedure;
                        cmd2.Parameters.Add("par_attribute_id", NpgsqlDbType.Integer);
                        return await GetAttribute(cmd1, cmd2, tmId);
                    }
                }
            }
        }

        /// <summary>
        /// Reads every attribute of the TM; cmd1 gets no filter parameter, and cmd2 carries the
        /// unset picklist parameter that GetAttributes receives together with cmd1.
        /// </summary>
        public async Task<List<AttributeDeclaration>> GetAttributesAsync(int tmId)
        {
            using (new ConnectionScope(this))
            {
                using (var cmd1 = CreateCommand("get_attributes_%%", tmId, false))
                {
                    using (var cmd2 = CreateCommand("get_attribute_picklist_%%", tmId, false))
                    {
                        cmd1.CommandType = CommandType.StoredProcedure;
                        cmd2.CommandType = CommandType.StoredProcedure;
                        cmd2.Parameters.Add("par_attribute_id", NpgsqlDbType.Integer);
                        return await GetAttributes(cmd1, cmd2, tmId);
                    }
                }
            }
        }
    }
}
