/*
 * Stores translation memories in PostgreSQL. It builds a connection string from a
 * DatabaseContainer and reapplies per-session settings each time the connection is opened:
 * read-only mode, plus statement logging or auto_explain. It runs embedded schema scripts with the
 * TM id substituted into them. It calls per-TM stored procedures for attributes, picklists,
 * resources, TMs, last-search dates and context-hash expansion. Most commands come from
 * CreateCommand, which replaces "%%" with the TM id so each TM's procedures are addressed by a
 * name suffix, and each database operation runs inside a ConnectionScope. In several add methods a
 * unique-constraint violation becomes a false return instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Provider;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

using Npgsql;
using NpgsqlTypes;

using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
    internal partial class PgsqlStorage: DbStorage, IStorageAsync, IReadOnlyStorageAsync
                                , FGA.IAlignableStorageAsync
                                , FGA.IReadOnlyAlignableStorageAsync
	{
        /// <summary>
        /// Only records the level; nothing is sent to the server here. EnsureOpenConnection applies
        /// the matching settings the next time it actually opens the connection, so an already open
        /// connection is unaffected until it is reopened.
        /// </summary>
        public void BeginLogging(DbLoggingLevel dbLoggingLevel)
        {
            this._dbLoggingLevel = dbLoggingLevel;
        }

        /// <summary>
        /// pg_rotate_logfile makes the server switch to a new log file; a connection scope is
        /// opened just for this call.
        /// </summary>
        public void FlushLog()
        {
            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("select * from pg_rotate_logfile()", false))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Undoes the session settings for the current level on the connection. For level1 the
        /// helper also rotates the log file. The command is created with empty text because each
        /// helper sets its own CommandText.
        /// </summary>
        public void EndLogging()
        {
            switch (_dbLoggingLevel)
            {
                case DbLoggingLevel.level1:
                    using (new ConnectionScope(this))
                    {
                        using (var cmd = CreateCommand("", false))
                        {
                            EndLogging(cmd);
                        }
                    }
                    break;
                case DbLoggingLevel.level2:
                    using (new ConnectionScope(this))
                    {
                        using (var cmd = CreateCommand("", false))
                        {
                            EndAutoExplain(cmd);
                        }
                    }
                    break;
                default:
                    break;
            }

            // Resetting after the switch means later reopens in EnsureOpenConnection skip the
            // logging setup.
            this._dbLoggingLevel = DbLoggingLevel.none;
        }

        /// <summary>
        /// Loads the auto_explain module into the session. With a minimum duration of 0, nested
        /// statements included and analyze on, the plan of every statement, including those run
        /// inside functions, is logged with actual run statistics.
        /// </summary>
        private static void BeginAutoExplain(NpgsqlCommand cmd)
        {
            var commandText = @"
LOAD 'auto_explain';
SET auto_explain.log_min_duration = 0;
SET auto_explain.log_nested_statements  = 1;
SET auto_explain.log_analyze = true;
";
            cmd.CommandText = commandText;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// A minimum duration of -1 switches auto_explain logging off for the session; the module
        /// stays loaded.
        /// </summary>
        private static void EndAutoExplain(NpgsqlCommand cmd)
        {
            var commandText = @"
SET auto_explain.log_min_duration = -1;
";
            cmd.CommandText = commandText;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Turns on duration logging, logs every statement regardless of run time (threshold 0),
        /// and logs the text of all statements.
        /// </summary>
        private static void BeginLogging(NpgsqlCommand cmd)
        {
            var commandText = @"
SET log_duration = on;
SET log_min_duration_statement = 0;
SET log_statement = 'all';
";
            cmd.CommandText = commandText;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Sets log_statement back to 'none', then rotates the server log file using the same
        /// command object.
        /// </summary>
        private static void EndLogging(NpgsqlCommand cmd)
        {
            var commandText = @"
SET log_statement = 'none' ;
";
            cmd.CommandText = commandText;
            cmd.ExecuteNonQuery();
            cmd.CommandText = "select * from pg_rotate_logfile()";
            cmd.ExecuteNonQuery();
        }


        public bool DeleteTmRequiresEmptyTm => false;

        public bool IsReadOnly { get; }

        protected override bool CanReportReindexRequired => true;

        private DbLoggingLevel _dbLoggingLevel;

        /// <summary>
        /// Static, so shared by every PgsqlStorage instance; created once in the static constructor
        /// together with the lock object below.
        /// </summary>
        private static Dictionary<string, Dictionary<string, int>> _tuSelectionColumnMaps;
        private static object _columnMapLocker;
        /// <summary>
        /// Holds the member names of the tuCols enum, filled once in the static constructor.
        /// </summary>
        private static HashSet<string> _tuSelectionColumnNames;

		/// <summary>
		/// Writes the source and target segments of the API-level unit into the Source and Target
		/// of the storage unit.
		/// </summary>
		public override void SerializeTuSegments(Garletor.LanguagePlatform.TranslationMemory.TranslationUnit tu, TranslationUnit storageTu)
		{
			SegmentSerialization.Save(tu.SourceSegment, storageTu.Source);
			SegmentSerialization.Save(tu.TargetSegment, storageTu.Target);
		}

        /// <summary>
        /// Precedence is: the provider check, then the read-only connection string when readOnly is
        /// set and one is given, then the explicit connection string, and only then a string built
        /// from Server and Database. A read-only request with no read-only string falls through to
        /// the normal one; read-only is then still enforced per session in EnsureOpenConnection.
        /// </summary>
        private static string BuildConnectionString(DatabaseContainer container, bool readOnly)
        {
            if (container == null)
            {
                throw new ArgumentNullException(nameof(container));
            }

            if (container.ProviderId == null)
            {
                throw new ArgumentException("container.ProviderId is null");
            }

            // The id is trimmed and lower-cased before a case-insensitive compare, so " NPGSQL "
            // is accepted, while null was rejected just above.
            if (string.Compare(container.ProviderId.Trim().ToLowerInvariant(), "npgsql",
                StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                throw new ArgumentException("container.ProviderId is invalid for this storage implementation");
            }

            if (readOnly && container.ReadOnlyConnectionString != null)
            {
                return container.ReadOnlyConnectionString;
            }

            if (container.ConnectionString != null)
            {
                return container.ConnectionString;
            }

            var builder = new NpgsqlConnectionStringBuilder()
            {
                Database = container.Database,
                Host = container.Server
            };

            // With integrated security, no user name or password is put in the built string.
            if (container.UseIntegratedSecurity)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.Username = container.UserId;
                builder.Password = container.Password;
            }

            builder.Enlist = false; // Don't enlist in a transaction coordinator automatically

            // Applies only to the built string; a supplied ConnectionString or
            // ReadOnlyConnectionString keeps its own pool settings.
            builder.MaxPoolSize = 500;

            return builder.ConnectionString;
        }

		/// <summary>
		/// The only way to obtain an instance, since the constructor is private; the connection
		/// string is validated and chosen before construction.
		/// </summary>
		public static PgsqlStorage Create(DatabaseContainer container, bool readOnly, ICultureMetadataManager cultureMetadataManager)
		{
            var connectionString = BuildConnectionString(container, readOnly);
			return new PgsqlStorage(connectionString, readOnly, cultureMetadataManager);
		}

		/// <summary>
		/// The connection is created here but not opened; EnsureOpenConnection opens it on demand.
		/// </summary>
		private PgsqlStorage(string connectionString, bool readOnly, ICultureMetadataManager cultureMetadataManager)
            : base(cultureMetadataManager)
		{
			IsReadOnly = readOnly;
			_conn = new NpgsqlConnection(connectionString);
			_versionChecked = false;
		}

		/// <summary>
		/// CheckVersion compares this value with the stored "CompatibleVersion" parameter.
		/// </summary>
		internal const string CurrentVersion = "1.0.18";

        /// <summary>
        /// Runs once, before the type is first used, and sets up the static caches before
        /// RemapComposites is called.
        /// </summary>
        static PgsqlStorage()
        {
            _tuSelectionColumnMaps = new Dictionary<string, Dictionary<string, int>>();
            _columnMapLocker = new Object();
            _tuSelectionColumnNames = new HashSet<string>(Enum.GetNames(typeof(tuCols)));
            RemapComposites();
        }

        /// <summary>
        /// Counts pg_proc rows with this name across all schemas and returns true only when the
        /// count is exactly 1. So a name that appears in two schemas, or as two overloads, gives
        /// false. A null name is sent as SQL NULL, matches no rows and also gives false.
        /// </summary>
        private async Task<bool> ProcedureExists(string procedureName)
        {
            const string commandText = @"SELECT COUNT(*)
                    FROM pg_catalog.pg_proc
                    JOIN pg_namespace ON pg_catalog.pg_proc.pronamespace = pg_namespace.oid
                    WHERE proname = :par_procedure_name
                    ";

            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand(commandText, false))
                {
                    cmd.Parameters.AddWithValue("par_procedure_name", (object)procedureName ?? DBNull.Value);
                    // COUNT(*) comes back as a 64-bit value, so it is converted through its string
                    // form instead of being cast to int.
                    return int.Parse((await cmd.ExecuteScalarAsync()).ToString()) == 1;
                }
            }
        }




        public override void BeginTransaction()
        {
            // Read-only TMs can't support firing up a writable transaction.
            if (IsReadOnly)
            {
                throw new TranslationMemoryException("Transaction attempted in read-only context");
            }

            base.BeginTransaction();
        }

        /// <summary>
        /// Null or empty text yields a command with no text, which callers such as the schema
        /// runners and the logging helpers fill in later. Connection and transaction binding is
        /// left to InitializeCommand.
        /// </summary>
        internal NpgsqlCommand CreateCommand(string cmdText, bool requiresTransaction)
		{
			var cmd = string.IsNullOrEmpty(cmdText) ? new NpgsqlCommand() : new NpgsqlCommand(cmdText);
			InitializeCommand(cmd, requiresTransaction);
			return cmd;
		}

        /// <summary>
        /// Opening and the per-session setup happen together under _connectionLock. Read-only mode
        /// and logging settings belong to the server session, so they are reapplied only when the
        /// connection really opens or reopens, not on every call.
        /// </summary>
        protected override void EnsureOpenConnection(bool beginTransaction)
        {
            lock (_connectionLock)
            {
                if (_conn.State != ConnectionState.Open)
                {
                    _conn.Open();

                    // Read-only setting is set per-connection, so now that the connection is opened (or reopened), we need to set read-only again.
                    if (IsReadOnly)
                    {
                        using (var cmd = CreateCommand("SET SESSION CHARACTERISTICS AS TRANSACTION READ ONLY",
                            false))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }

                    switch (_dbLoggingLevel)
                    {
                        case DbLoggingLevel.level1:
                            // Bound straight to NpgsqlConn rather than going through
                            // CreateCommand; the helper supplies the text.
                            using (var cmd = new NpgsqlCommand("", NpgsqlConn))
                            {
                                BeginLogging(cmd);
                            }

                            break;
                        case DbLoggingLevel.level2:
                            using (var cmd = new NpgsqlCommand("", NpgsqlConn))
                            {
                                BeginAutoExplain(cmd);
                            }

                            break;
                        default:
                            break;
                    }
                }
            }

            // Called whether or not the connection was just opened, outside the lock, and passes
            // on the request to begin a transaction.
            base.EnsureOpenConnection(beginTransaction);
        }

        // Use this (instead of CreateCommand()) if the command uses %% as a TM ID
        internal NpgsqlCommand CreateCommand(string cmdText, int tmId, bool requiresTransaction)
        {
            // Example: "add_attribute_%%" with tmId 42 becomes "add_attribute_42"; the invariant
            // culture keeps the digits free of group separators.
            if (!string.IsNullOrEmpty(cmdText))
            {
                cmdText = cmdText.Replace("%%", tmId.ToString(CultureInfo.InvariantCulture));
            }

            return CreateCommand(cmdText, requiresTransaction);
        }

        /// <summary>
        /// A key of 0 leaves the text untouched, which is how scripts with no TM id run. "[%%]" is
        /// replaced before "%%" so the brackets disappear as well. For example, "tu_[%%]" with key
        /// 7 becomes "tu_7"; replacing "%%" first would leave "tu_[7]".
        /// </summary>
        private string PrepareChunk(string chunk, int key)
        {
            if (key == 0)
            {
                return chunk;
            }

            var keyStr = key.ToString(CultureInfo.InvariantCulture);

            chunk = chunk.Replace("[%%]", keyStr);

            chunk = chunk.Replace("%%", keyStr);
            return chunk;
        }

        /// <summary>
        /// Passes key 0, so no placeholder substitution happens in the script.
        /// </summary>
        private async Task ExecuteSchemaMultipleCommands(string schemaName, bool ignoreErrors)
        {
            await ExecuteSchemaMultipleCommands(schemaName, 0, ignoreErrors);
        }

        /// <summary>
        /// The embedded script is split on "\r\nGO", and entries equal to the separator itself are
        /// skipped. Every chunk runs on one reused command that requires a transaction. With
        /// ignoreErrors set, a PostgresException from a chunk is swallowed and the next chunk still
        /// runs; any other exception type always propagates.
        /// </summary>
        private async Task ExecuteSchemaMultipleCommands(string schemaName, int key, bool ignoreErrors)
        {
            var separator = "\r\nGO";
            var commands = ReadSchemaCommands(schemaName, separator);

            using (var cmd = CreateCommand(null, true))
            {
                foreach (var command in commands)
                {
                    if (command != separator)
                    {
                        cmd.CommandText = PrepareChunk(command, key);
                        try
                        {
                            await cmd.ExecuteNonQueryAsync();
                        }
                        catch (PostgresException)
                        {
                            if (!ignoreErrors)
                            {
                                throw;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The whole script is sent as a single command, so the server runs every statement in it
        /// at once. Error handling is the same as for the multi-command version.
        /// </summary>
        private async Task ExecuteSchemaOneCommand(string schemaName, int key, bool ignoreErrors)
        {
            var command = ReadSchema(schemaName);

            using (var cmd = CreateCommand(null, true))
            {
                cmd.CommandText = PrepareChunk(command, key);
                try
                {
                    await cmd.ExecuteNonQueryAsync();
                }
                catch (PostgresException)
                {
                    if (!ignoreErrors)
                    {
                        throw;
                    }
                }
            }
        }

		// This performs the checking and throws the appropriate exception on a version mismatch
		// This handles the 99% case efficiently
		// Callers typically call this merely to fetch any parameters involved and continue with their business
		private async Task CheckVersion()
		{
			// The stored version parameter is fetched through a lambda, so it is read only when
			// CheckVersion needs it.
			await CheckVersion(CurrentVersion, () => GetParameterAsync("CompatibleVersion"));
		}

        /// <summary>
        /// Calls the get_tms2 procedure and reads the first column of each row as a TM id; with no
        /// TMs the result is an empty list.
        /// </summary>
        public async Task<List<Int32>> GetTmIdsAsync()
        {
            var result = new List<Int32>();

            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("get_tms2", false))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    using (DbDataReader reader = await cmd.ExecuteReaderAsync())
                    {
                        while (await reader.ReadAsync())
                        {
                            int tmId = reader.GetInt32(0);
                            result.Add(tmId);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 23505 is PostgreSQL's SQLSTATE for unique_violation.
        /// </summary>
        private bool IsUniqueConstraintException(PostgresException e)
        {
            return String.CompareOrdinal(e.SqlState, "23505") == 0;
        }

        /// <summary>
        /// Runs in two separate connection scopes: first the attribute row, then, for picklist
        /// types only, its values one at a time. A duplicate in either phase returns false instead
        /// of throwing. A duplicate picklist value ends the loop, so the values after it are not
        /// sent.
        /// </summary>
        public async Task<bool> AddAttributeAsync(AttributeDeclaration attribute)
        {
            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("add_attribute_%%", attribute.TMId, true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("par_name", NpgsqlTypes.NpgsqlDbType.Varchar).Value = attribute.Name;
                    cmd.Parameters.Add("par_type", NpgsqlTypes.NpgsqlDbType.Integer).Value = (int)attribute.Type;
                    cmd.Parameters.Add("par_guid", NpgsqlTypes.NpgsqlDbType.Uuid).Value = attribute.Guid;

                    try
                    {
                        // The procedure returns the new attribute id, which is written back into
                        // the declaration and used below as par_attribute_id.
                        attribute.Id = (int) await cmd.ExecuteScalarAsync();
                    }
                    catch (PostgresException e)
                    {
                        if (IsUniqueConstraintException(e)) return false;
                        throw;
                    }
                }
            }

            // Only single- and multiple-picklist attributes have values to store; every other type
            // is finished after the first insert.
            if (attribute.Type != FieldValueType.MultiplePicklist
                && attribute.Type != FieldValueType.SinglePicklist)
            {
                return true;
            }

            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("add_picklist_value_%%", attribute.TMId, true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("par_attribute_id", NpgsqlTypes.NpgsqlDbType.Integer).Value
                        = attribute.Id;

                    var pValue = cmd.Parameters.Add("par_value", NpgsqlTypes.NpgsqlDbType.Varchar);
                    var pGuid = cmd.Parameters.Add("par_guid", NpgsqlTypes.NpgsqlDbType.Uuid);

                    // Prepared once; each iteration only changes the two parameter values and
                    // reads the new value id back into the PickValue.
                    await cmd.PrepareAsync();
                    foreach (var pickValue in attribute.Picklist)
                    {
                        pValue.Value = pickValue.Value;
                        pGuid.Value = pickValue.Guid;
                            
                        try
                        {
                            pickValue.Id = (int) await cmd.ExecuteScalarAsync();
                        }
                        catch (PostgresException e)
                        {
                            if (IsUniqueConstraintException(e)) return false;
                            throw;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Sends all attributes to add_attributes_%% in one call, as a list of composite rows in a
        /// single parameter, instead of one call per attribute. The returned tokens are then
        /// matched back to the declarations by SetResultsOrderAndAttributeIds.
        /// </summary>
        public async Task<List<PersistentObjectToken>> AddAttributesAsync(int tmId,
                                                                          List<AttributeDeclaration> attributes)
        {
            var resultTokens = new List<PersistentObjectToken>();
            var attributeData = new List<attributes>();


            foreach (var attribute in attributes)
            {
                attributeData.Add(new attributes
                {
                    guid = attribute.Guid, name = attribute.Name, type = (int) attribute.Type
                });
            }

            var sql = "add_attributes_%%";
            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand(sql, tmId, false))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("par_attributes", attributeData);

                    resultTokens = await GetTuIds(cmd);
                }
            }

            return SetResultsOrderAndAttributeIds(resultTokens, attributes);
        }

        /// <summary>
        /// Flattens whole groups into (tuid, groupid) rows, numbering groups from 1 within each
        /// call, and stops after the first group that brings the row count to at least
        /// minTUsPerBatch. Consumed groups are removed from the input, and groups are never split,
        /// so a batch can exceed the minimum. Example: group sizes 60, 50 and 30 with a minimum of
        /// 100 give 60, then 110 rows, so the first two groups are sent and [30] is left, which
        /// becomes group 1 in the next call.
        /// </summary>
        static void GroupedTuidDataTableBatch(List<groupedtuids> dt, List<int[]> groupedTuIds, int minTUsPerBatch)
        {
            var rowCount = 0;
            for (var i = 0; i < groupedTuIds.Count; i++)
            {
                foreach (var tuId in groupedTuIds[i])
                {
                    var row = new groupedtuids();
                    row.tuid = tuId;
                    row.groupid = i + 1;
                    dt.Add(row);
                    rowCount++;
                }

                if (rowCount >= minTUsPerBatch)
                {
                    groupedTuIds.RemoveRange(0, i+1);
                    return;
                }
            }

            // No group reached the minimum, so every group was copied into this batch and the
            // input is emptied, which ends the caller's loop.
            groupedTuIds.Clear();
        }


        /// <summary>
        /// Three phases: prepare the expansion map, upload the source groups (par_target 0) and
        /// then the target groups (par_target 1) in batches, and finally page through
        /// process_additional_hashes_for_tu_%%. Both lists are emptied as a side effect. The source
        /// list must not be null because its Count is read first; the target list may be null.
        /// </summary>
        public void AddDeduplicatedContextHashes(int tmId, ref List<int[]> tuIdsWithDupSourceHashes, ref List<int[]> tuIdsWithDupTargetHashes)
        {
			if (tuIdsWithDupSourceHashes.Count == 0 && (tuIdsWithDupTargetHashes == null || tuIdsWithDupTargetHashes.Count == 0))
			{
				return;
			}

            using (new ConnectionScope(this))
            {
                // The text has no "%%", so the tmId overload leaves it unchanged.
                using (var cmd = CreateCommand("call prepare_hash_expansion_map()", tmId, true))
                {
	                cmd.ExecuteNonQuery();
                }
            }

            {
                // Used both as the minimum rows per uploaded batch and as the page size for the
                // final processing loop.
                const int		minTUsPerBatch				= 100;

                var dt = new List<groupedtuids>();
                using (new ConnectionScope(this))
                {
                    using (var cmd = CreateCommand("call create_hash_expansion_map_%%(:par_tuidswithduphashes, :par_target)", tmId, true))
                    {
                        // Both parameters are created once and reused for every batch; only their
                        // values change.
                        var parmTarget = cmd.Parameters.AddWithValue("par_target", 0);
						var parmTUIdsWithDupHashes = cmd.Parameters.AddWithValue("par_tuidswithduphashes", dt);
                        while (tuIdsWithDupSourceHashes.Count > 0)
                        {
							// Cleared so each call carries only the current batch, since
							// GroupedTuidDataTableBatch appends.
							dt.Clear();
                            GroupedTuidDataTableBatch(dt, tuIdsWithDupSourceHashes, minTUsPerBatch);
							parmTUIdsWithDupHashes.Value = dt;
                            cmd.ExecuteNonQuery();
                        }

                        if (tuIdsWithDupTargetHashes != null)
                        {
                            // Switches the procedure to target hashes; the value stays 1 for all
                            // remaining batches.
                            parmTarget.Value = 1;
                            while (tuIdsWithDupTargetHashes.Count > 0)
                            {
								dt.Clear();
								GroupedTuidDataTableBatch(dt, tuIdsWithDupTargetHashes, minTUsPerBatch);
								parmTUIdsWithDupHashes.Value = dt;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }

                {
                    // The procedure receives a start id and a count and returns the last TU id it
                    // handled. The loop stops on NULL or when that id is below start + 100.
                    // Example: from 0, a return of 180 continues from 180; a return of 250 is
                    // below 280, so the loop ends.
                    var startAfterTuId = 0;
                    using (new ConnectionScope(this))
                    {
                        using (var cmd = CreateCommand("process_additional_hashes_for_tu_%%", tmId, true))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            var paramStartAfter = cmd.Parameters.AddWithValue("par_start_after", startAfterTuId);
                            cmd.Parameters.AddWithValue("par_count", minTUsPerBatch);
                            // 0 when a target-hash list was given, 1 when it was null.
                            cmd.Parameters.AddWithValue("par_cm_is_preceding_following", tuIdsWithDupTargetHashes != null ? 0 : 1);

                            while (true)
                            {
								paramStartAfter.Value = startAfterTuId;
                                var returnedObj = cmd.ExecuteScalar();
                                if (returnedObj == DBNull.Value) break;
                                var lastTuId = Convert.ToInt32(returnedObj);
                                if (lastTuId < startAfterTuId + minTUsPerBatch) break;
                                startAfterTuId = lastTuId;
                            }
                        }
                    }
                }
            }
        }




        /// <summary>
        /// The set is sent as one integer array and the timestamp as timestamptz, so all listed TUs
        /// are updated in a single procedure call.
        /// </summary>
        public async Task AddorUpdateLastSearchAsync(int tmId, HashSet<int> tuIds, DateTime lastSearch)
        {
            const string sql = "call addupdate_tu_lastsearch2_%%(:par_tu_ids,:par_lastsearch)";

            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand(sql, tmId, true))
                {
                    cmd.Parameters.AddWithValue("par_tu_ids", tuIds.ToArray());
                    cmd.Parameters.Add("par_lastsearch", NpgsqlDbType.TimestampTZ).Value = Normalize(lastSearch);
                    await cmd.ExecuteNonQueryAsync();
                }
            }
        }

        /// <summary>
        /// Unlike AddAttributeAsync, a unique violation is not caught here and reaches the caller.
        /// The new id is stored on the PickValue and also returned.
        /// </summary>
        public async Task<int> AddPicklistValueAsync(int tmId, int attributeId, PickValue value)
        {
            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("add_picklist_value_%%", tmId, true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("par_attribute_id", NpgsqlTypes.NpgsqlDbType.Integer).Value = attributeId;
                    cmd.Parameters.Add("par_value", NpgsqlTypes.NpgsqlDbType.Text).Value = value.Value;
                    cmd.Parameters.Add("par_guid", NpgsqlTypes.NpgsqlDbType.Uuid).Value = value.Guid;

                    value.Id = (int) await cmd.ExecuteScalarAsync();
                    return value.Id;
                }
            }
        }

        /// <summary>
        /// Only values of picklist-type attributes are collected, and each row uses attribute.Id.
        /// The attributes must therefore already carry database ids, for example from
        /// AddAttributesAsync. All values go in one call.
        /// </summary>
        public async Task<List<PersistentObjectToken>> AddPicklistValuesAsync(int tmId,
                                                                         List<AttributeDeclaration> attributes)
        {
            var picklistValues = new List<picklistvalues>();

            foreach (var attribute in attributes)
            {
                if (attribute.Type == FieldValueType.SinglePicklist ||
                    attribute.Type == FieldValueType.MultiplePicklist)
                {
                    foreach (var picklistValue in attribute.Picklist)
                    {
                        picklistValues.Add(new picklistvalues
                        {
                            guid = picklistValue.Guid,
                            value = picklistValue.Value,
                            attribute_id = attribute.Id
                        });
                    }
                }
            }

            var sql = "add_picklist_values_%%";
            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand(sql, tmId, false))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("par_picklistvalues", picklistValues);
                    return await GetTuIds(cmd);
                }
            }
        }

        /// <summary>
        /// The version is checked before anything is written. A duplicate returns false, and the
        /// new id is written back into the resource.
        /// </summary>
        public async Task<bool> AddResourceAsync(Resource resource)
        {
			await CheckVersion();

            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("add_resource", true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("par_type", NpgsqlTypes.NpgsqlDbType.Integer).Value = (int) resource.Type;
                    cmd.Parameters.Add("par_data", NpgsqlTypes.NpgsqlDbType.Bytea).Value = resource.Data;
                    cmd.Parameters.Add("par_guid", NpgsqlTypes.NpgsqlDbType.Uuid).Value = resource.Guid;
                    // When there is no language, the parameter is omitted entirely rather than
                    // sent as NULL.
                    if (resource.Language != null)
                        cmd.Parameters.Add("par_language", NpgsqlTypes.NpgsqlDbType.Varchar).Value = resource.Language;

                    try
                    {
                        resource.Id = (int)await cmd.ExecuteScalarAsync();
                        return true;
                    }
                    catch (PostgresException e)
                    {
                        if (IsUniqueConstraintException(e)) return false;
                        throw;
                    }
                }
            }
        }

        // Oracle allows DBParameter.Value to be null in which case it cannot be passed to methods
        // Replace null values with DBNull to fix that.
        private void ReplaceNullParms(NpgsqlCommand cmd)
        {
            foreach (NpgsqlParameter parm in cmd.Parameters)
            {
                if (parm.Value == null)
                {
                    parm.Value = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Checks the version, creates the per-TM objects for this TM's id, then reports the schema
        /// change on the current connection.
        /// </summary>
        public async Task CreateTmSchema(TranslationMemory tm)
        {
            await CheckVersion();
            await CreateTmSchema(tm.Id);
            HandleSchemaChange(NpgsqlConn);
        }

        /// <summary>
        /// Rejects TMs with no text context match type or a DataVersion other than 1. It inserts
        /// the TM row through add_tm2, then builds the per-TM schema with the returned id.
        /// Recognizer, tokenizer and word-count flags are packed into one integer by
        /// BooleanSettingsWrapper.
        /// </summary>
        public async Task<bool> AddTmAsync(TranslationMemory tm)
        {
			await CheckVersion();
            if (tm.TextContextMatchType == TextContextMatchType.None)
            {
                throw new ArgumentException("TextContextMatchType must be specified", "tm");
            }

            if (tm.DataVersion != 1)
                throw new ArgumentException(
                    "A server-based TM must always be created using the latest DataVersion",
                    "tm");
            var wrapper = new BooleanSettingsWrapper(tm.Recognizers, tm.TokenizerFlags, tm.WordCountFlags);

            using (new ConnectionScope(this))
            {
                using (var cmd = CreateCommand("add_tm2", true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("par_guid", NpgsqlTypes.NpgsqlDbType.Uuid).Value = tm.Guid;
                    cmd.Parameters.Add("par_name", NpgsqlTypes.NpgsqlDbType.Varchar).Value = tm.Name;
                    cmd.Parameters.Add("par_src_lang", NpgsqlTypes.NpgsqlDbType.Varchar).Value =
                        tm.LanguageDirection.SourceCultureName;
                    cmd.Parameters.Add("par_trg_lang", NpgsqlTypes.NpgsqlDbType.Varchar).Value =
                        tm.LanguageDirection.TargetCultureName;
                    cmd.Parameters.Add("par_copyright", NpgsqlTypes.NpgsqlDbType.Varchar).Value = tm.Copyright;
                    cmd.Parameters.Add("par_description", NpgsqlTypes.NpgsqlDbType.Varchar).Value = tm.Description;
                    cmd.Parameters.Add("par_settings", NpgsqlTypes.NpgsqlDbType.Integer).Value =
                        wrapper.DbSettingsValue;
                    cmd.Parameters.Add("par_cru", NpgsqlTypes.NpgsqlDbType.Varchar).Value = tm.CreationUser;
                    cmd.Parameters.Add("par_crd", NpgsqlTypes.NpgsqlDbType.TimestampTZ).Value =
                        Normalize(tm.CreationDate);
                    // With no expiration date the parameter is omitted, not sent as NULL.
                    if (tm.ExpirationDate.HasValue)
                        cmd.Parameters.Add("par_expd", NpgsqlTypes.NpgsqlDbType.TimestampTZ).Value =
                            Normalize(tm.ExpirationDate.Value);
                    cmd.Parameters.Add("par_fuzzy_indexes", NpgsqlTypes.NpgsqlDbType.Integer).Value =
                        (int) tm.FuzzyIndexes;
                    cmd.Parameters.Add("par_fga_support", NpgsqlTypes.NpgsqlDbType.Integer	).Value =
                        (int)tm.FGASupport;
                    cmd.Parameters.Add("par_data_version", NpgsqlTypes.NpgsqlDbType.Integer).Value = 1;
                    cmd.Parameters.Add("par_text_context_match_type", NpgsqlTypes.NpgsqlDbType.Integer).Value =
                        (int) tm.TextContextMatchType;
                    // Sent as smallint 1 or 0 rather than as a boolean.
                    cmd.Parameters.Add("par_id_context_match", NpgsqlTypes.NpgsqlDbType.Smallint).Value =
                        tm.IdContextMatch ? 1 : 0;

                    ReplaceNullParms(cmd);

                    try
                    {
                        tm.Id = (int) await cmd.ExecuteScalarAsync();
                        // The schema script needs the id just returned, because the per-TM
                        // procedures are named with it. A PostgresException raised while creating
                        // the schema is handled by the same catch, so a unique violation there
                        // also returns false.
                        await CreateTmSchema(tm.Id);
                        HandleSchemaChange(NpgsqlConn);
                        return true;
                    }
                    catch (PostgresException e)
                    {
                        // Called on the failure path too, before the duplicate check or rethrow.
                        HandleSchemaChange(NpgsqlConn);
                        if (IsUniqueConstraintException(e)) return false;
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// The main script runs as one command with "%%" replaced by the TM id, and errors are not
        /// ignored. When UseDiagnosticConstraints is true, a second script is split on GO and run
        /// chunk by chunk with the same id.
        /// </summary>
        internal async Task CreateTmSchema(int tmId)
        {
            await ExecuteSchemaOneCommand("Garletor.LanguagePlatform.TranslationMemoryImpl.Storage.Pgsql.CreateTMSchemaPgsql.sql", tmId, false);

            if (UseDiagnosticConstraints())
            {
                await ExecuteSchemaMultipleCommands("Garletor.LanguagePlatform.TranslationMemoryImpl.Storage.Pgsql.CreateTMSchemaPgsqlDebug.sql", tmId, false);
            }
        }
    }
}
