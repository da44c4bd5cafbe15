/*
 * Flattens batches of translation units and their import parameters into row lists (TU rows,
 * fuzzy-index features, string, numeric, picklist and date attributes, text and id contexts) and
 * sends them to one per-TM PostgreSQL stored procedure, which returns the id assigned to each TU
 * guid. PrepareBatchData handles one TU and calls the Add*ToBatch helpers. Each helper appends
 * rows and sets booleans on an AddTuFlags, so the procedure also gets batch-wide summary flags
 * showing which row sets are non-empty and which deletions apply. The other async methods each
 * open a ConnectionScope and run one command. Commands whose names carry a %% placeholder are
 * created with the TM id. Methods that change the schema clear the Npgsql connection pool
 * afterwards.
 */
using Npgsql;
using NpgsqlTypes;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryImpl.FGA;

using static Garletor.LanguagePlatform.TranslationMemoryImpl.Storage.DbStorageBase;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using System.Data;
using System.Data.Common;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
    internal partial class PgsqlStorage : DbStorage, IStorageAsync
    {
        /// <summary>
        /// Appends every row for one TU. The TU row is always added. Contexts, attributes and id
        /// contexts are added only when the matching Write flag in the import parameters is set.
        /// Features are added for every import type except PartialUpdate. The named tuples only
        /// group the output lists and are unpacked into locals first.
        /// </summary>
        private static void PrepareBatchData((TranslationUnit tu, ImportParameters importParameters) tuple,
            List<tudata7> tus, 
            (
                List<tustringattributes> stringAttributes, 
                List<tunumericattributes> numericAttributes, 
                List<tudateattributes2> dateAttributes, 
                List<tunumericattributes> picklistAttributes) attrLists, 
            List<tufeatures2> features, 
            (
                List<tucontexts> contextBatch, 
                List<tuidcontexts> contextIdBatch) ctxLists, 
            FuzzyIndexes indexes, 
            AddTuFlags flags)
        {
            List<tustringattributes> attributes = attrLists.stringAttributes;
            List<tunumericattributes> numericAttributes = attrLists.numericAttributes;
            List<tudateattributes2> dateAttributes = attrLists.dateAttributes;
            List<tunumericattributes> picklistAttributes = attrLists.picklistAttributes;
            List<tucontexts> contextBatch = ctxLists.contextBatch;
            List<tuidcontexts> contextIdBatch = ctxLists.contextIdBatch;

            TranslationUnit tu = tuple.tu;
            ImportParameters importParameters = tuple.importParameters;

            // The TU row goes first and ignores the Write flags, so every TU that reaches here
            // produces one tudata7 row even when it produces no dependent rows.
            AddTuToBatch(tus, tuple, indexes, flags);

            if (importParameters.WriteContexts)
            {
                AddContextsToBatch(contextBatch, tu, flags);
            }

            if (importParameters.WriteAttribs)
            {
                AddDateTimeAttributesToBatch(dateAttributes, tu, flags);
                AddNumericAttributesToBatch(numericAttributes, tu, flags);
                AddPickListAttributesToBatch(picklistAttributes, tu, flags);
                AddStringAttributesToBatch(attributes, tu, flags);
            }

            if (importParameters.WriteIdContexts)
            {
                AddIdContextsToBatch(contextIdBatch, tu, flags);
            }

            // A partial update returns before any feature rows are built. This matches
            // AddTuToBatch, which copies no source or target content for partial updates.
            if (tuple.importParameters.Type == ImportType.PartialUpdate)
            {
                return;
            }

            AddFeaturesToBatch(features, tu, indexes, tuple.importParameters, flags);
        }

        /// <summary>
        /// Adds one row per feature value. The length column holds the size of the whole list, not
        /// a position. For example, features [5, 9, 12] give three rows, each with length 3 and the
        /// same type. An empty list adds nothing and leaves the flag unchanged. Duplicate values
        /// give duplicate rows.
        /// </summary>
        private static void UpdateFeaturesTables(List<tufeatures2> featuresDataTable, Guid guid, List<int> features, FuzzyIndexes indexes, ref bool flag)
        {
            foreach (int feature in features)
            {
                tufeatures2 tufeatures2 = new tufeatures2 {
                    guid = guid,
                    feature = feature,
                    length = features.Count,
                    type = ((int) indexes)
                };
                featuresDataTable.Add(tufeatures2);
                flag = true;
            }
        }

        /// <summary>
        /// Checks the four index kinds separately and writes features for each one that is enabled
        /// in indexes. Rows are written for an Add, or when the side the index covers has changed:
        /// SourceChanged for source indexes, TargetChanged for target indexes. Example: indexes =
        /// SourceWordBased | TargetWordBased with an Update where only TargetChanged is true gives
        /// only TargetWordBased rows and sets has_feature_8.
        /// </summary>
        private static void AddFeaturesToBatch(List<tufeatures2> featuresDataTable, TranslationUnit tu, FuzzyIndexes indexes, ImportParameters importParameters, AddTuFlags flags)
        {
            ImportType importType = importParameters.Type;

            // A masked compare tests whether this flag is present among possibly several combined
            // index flags. Word-based indexes use Features, and character-based indexes use
            // ConcordanceFeatures.
            if ((indexes & FuzzyIndexes.SourceWordBased) == FuzzyIndexes.SourceWordBased)
            {
                if (importType == ImportType.Add || importParameters.SourceChanged)
                {
                    UpdateFeaturesTables(featuresDataTable, tu.Guid, tu.Source.Features, FuzzyIndexes.SourceWordBased, ref flags.has_feature_1);
                }
            }

            if ((indexes & FuzzyIndexes.SourceCharacterBased) == FuzzyIndexes.SourceCharacterBased)
            {
                if (importType == ImportType.Add || importParameters.SourceChanged)
                {
                    UpdateFeaturesTables(featuresDataTable, tu.Guid, tu.Source.ConcordanceFeatures, FuzzyIndexes.SourceCharacterBased, ref flags.has_feature_2);
                }
            }

            if ((indexes & FuzzyIndexes.TargetCharacterBased) == FuzzyIndexes.TargetCharacterBased)
            {
                if (importType == ImportType.Add || importParameters.TargetChanged)
                {
                    UpdateFeaturesTables(featuresDataTable, tu.Guid, tu.Target.ConcordanceFeatures, FuzzyIndexes.TargetCharacterBased, ref flags.has_feature_4);
                }
            }

            if ((indexes & FuzzyIndexes.TargetWordBased) == FuzzyIndexes.TargetWordBased)
            {
                if (importType == ImportType.Add || importParameters.TargetChanged)
                {
                    UpdateFeaturesTables(featuresDataTable, tu.Guid, tu.Target.Features, FuzzyIndexes.TargetWordBased, ref flags.has_feature_8);
                }
            }
        }

        /// <summary>
        /// A null IdContexts adds no rows. Each dictionary value becomes one row under the TU guid,
        /// and the keys are not written.
        /// </summary>
        private static void AddIdContextsToBatch(List<tuidcontexts> contextIdBatch, TranslationUnit tu, AddTuFlags flags)
        {
            if (tu.IdContexts == null)
            {
                return;
            }
            foreach (string idContext in tu.IdContexts.Values)
            {
                tuidcontexts tuidcontexts = new tuidcontexts
                {
                    guid = tu.Guid,
                    idcontext = idContext
                };
                contextIdBatch.Add(tuidcontexts);
                flags.has_id_ctx = true;
            }
        }

        /// <summary>
        /// Handles only the two string attribute types and skips the rest, which the sibling
        /// methods pick up from the same Attributes list. A single string is stored through
        /// Convert.ToString. A multiple string is cast to string[] and stored one row per element.
        /// </summary>
        private static void AddStringAttributesToBatch(List<tustringattributes> attributesDataTable, TranslationUnit tu, AddTuFlags flags)
        {
            foreach (AttributeValue attributeValue in tu.Attributes)
            {
                switch (attributeValue.Type)
                {
                    case FieldValueType.SingleString:
                        {
                            tustringattributes tustringattributes2 = new tustringattributes
                            {
                                guid = tu.Guid,
                                attribute_id = attributeValue.DeclarationId,
                                value = attributeValue.Type == FieldValueType.DateTime ? Normalize((DateTime)attributeValue.Value).ToString(CultureInfo.InvariantCulture) : Convert.ToString(attributeValue.Value)
                            };
                            attributesDataTable.Add(tustringattributes2);
                            flags.has_string_attr = true;
                            break;
                        }
                    case FieldValueType.MultipleString:
                        // An empty array adds no rows and does not set has_string_attr.
                        foreach (var eachValue in (string[])attributeValue.Value)
                        {
                            var stringAttrib = new tustringattributes
                            {
                                guid = tu.Guid,
                                attribute_id = attributeValue.DeclarationId,
                                value = eachValue
                            };
                            attributesDataTable.Add(stringAttrib);
                            flags.has_string_attr = true;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Picklist values are stored as integers in tunumericattributes rows. They go into their
        /// own list, so the procedure receives them apart from plain integer attributes through a
        /// separate parameter.
        /// </summary>
        private static void AddPickListAttributesToBatch(List<tunumericattributes> attributesDataTable, TranslationUnit tu, AddTuFlags flags)
        {
            foreach (AttributeValue attributeValue in tu.Attributes)
            {
                switch (attributeValue.Type)
                {
                    case FieldValueType.SinglePicklist:
                        {
                            tunumericattributes tunumericattributes = new tunumericattributes
                            {
                                guid = tu.Guid,
                                attribute_id = attributeValue.DeclarationId,
                                value = Convert.ToInt32(attributeValue.Value)
                            };
                            attributesDataTable.Add(tunumericattributes);
                            flags.has_picklist_attr = true;
                            break;
                        }
                    case FieldValueType.MultiplePicklist:
                        // The value must be an int[]. Each element becomes one row under the same
                        // attribute id, and an empty array adds nothing.
                        foreach (var eachValue in (int[])attributeValue.Value)
                        {
                            var numericAttrib = new tunumericattributes
                            {
                                guid = tu.Guid,
                                attribute_id = attributeValue.DeclarationId,
                                value = eachValue
                            };
                            attributesDataTable.Add(numericAttrib);
                            flags.has_picklist_attr = true;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Only Integer attributes are collected. Each value goes through Convert.ToInt32, so a
        /// value outside the int range throws an OverflowException.
        /// </summary>
        private static void AddNumericAttributesToBatch(List<tunumericattributes> attributesDataTable, TranslationUnit tu, AddTuFlags flags)
        {
            foreach (AttributeValue attributeValue in tu.Attributes)
            {
                FieldValueType type = attributeValue.Type;
                if (type == FieldValueType.Integer)
                {
                    tunumericattributes tunumericattributes = new tunumericattributes
                    {
                        guid = tu.Guid,
                        attribute_id = attributeValue.DeclarationId,
                        value = Convert.ToInt32(attributeValue.Value)
                    };
                    attributesDataTable.Add(tunumericattributes);
                    flags.has_numeric_attr = true;
                }
            }
        }

        /// <summary>
        /// Only DateTime attributes are collected. The value is stored as Convert.ToDateTime
        /// returns it, without the Normalize call that AddTuToBatch applies to TU dates.
        /// </summary>
        private static void AddDateTimeAttributesToBatch(List<tudateattributes2> attributesDataTable, TranslationUnit tu, AddTuFlags flags)
        {
            foreach (AttributeValue attributeValue in tu.Attributes)
            {
                FieldValueType type = attributeValue.Type;
                if (type == FieldValueType.DateTime)
                {
                    tudateattributes2 tudateattributes = new tudateattributes2
                    {
                        guid = tu.Guid,
                        attribute_id = attributeValue.DeclarationId,
                        value = Convert.ToDateTime(attributeValue.Value)
                    };
                    attributesDataTable.Add(tudateattributes);
                    flags.has_date_attr = true;
                }
            }
        }

        /// <summary>
        /// Turns a boolean into the 0/1 short used for every flag column and procedure flag
        /// parameter in this file.
        /// </summary>
        private static short ToShort(bool b)
        {
            return b ? (short) 1 : (short) 0;
        }

        /// <summary>
        /// Builds the single tudata7 row for a TU. The row carries per-TU delete markers, content
        /// fields and metadata. The same values are also ORed into the batch-wide flags.
        /// </summary>
        private static void AddTuToBatch(List<tudata7> tusDataTable, (TranslationUnit tu, ImportParameters importParameters) tuple, FuzzyIndexes indexes, AddTuFlags flags)
        {
            TranslationUnit tu = tuple.tu;
            var table = new tudata7();
            table.guid = tu.Guid;
            table.id = tu.Id;

            ImportParameters importParameters = tuple.importParameters;
            ImportType importType = importParameters.Type;

            // These flags are ORed across the batch, so a batch that mixes Add and Update TUs sets
            // both has_add and has_update.
            flags.has_add |= importType == ImportType.Add;
            flags.has_update |= importType == ImportType.Update;
            flags.has_part_update |= importType == ImportType.PartialUpdate;

            // A delete marker is set only when the relevant side changed and the index is enabled.
            // Example: indexes = SourceWordBased | SourceCharacterBased with SourceChanged true
            // and TargetChanged false gives df1 = df2 = true and df4 = df8 = false.
            bool df1 = importParameters.SourceChanged && ((indexes & FuzzyIndexes.SourceWordBased) == FuzzyIndexes.SourceWordBased);
            bool df2 = importParameters.SourceChanged && ((indexes & FuzzyIndexes.SourceCharacterBased) == FuzzyIndexes.SourceCharacterBased);
            bool df4 = importParameters.TargetChanged && ((indexes & FuzzyIndexes.TargetCharacterBased) == FuzzyIndexes.TargetCharacterBased);
            bool df8 = importParameters.TargetChanged && ((indexes & FuzzyIndexes.TargetWordBased) == FuzzyIndexes.TargetWordBased);

            // For non-partial imports CheckFlags always gets true. For a PartialUpdate it gets
            // whether the matching delete marker is clear.
            CheckFlags(importType == ImportType.PartialUpdate ? !df1 : true);
            CheckFlags(importType == ImportType.PartialUpdate ? !df2 : true);
            CheckFlags(importType == ImportType.PartialUpdate ? !df4 : true);
            CheckFlags(importType == ImportType.PartialUpdate ? !df8 : true);

            // Per-row markers tell the procedure which TU needs a given deletion. The batch-wide
            // flags below only say whether any TU does.
            table.delete_fi1 = ToShort(df1);
            table.delete_fi2 = ToShort(df2);
            table.delete_fi4 = ToShort(df4);
            table.delete_fi8 = ToShort(df8);

            // update flags
            flags.del_fi1 |= df1;
            flags.del_fi2 |= df2;
            flags.del_fi4 |= df4;
            flags.del_fi8 |= df8;

            bool deleteContexts = tuple.importParameters.DeleteContexts;
            bool deleteIdContexts = tuple.importParameters.DeleteIdContexts;
            // Fragment deletion follows SourceChanged alone, whether or not any index is enabled.
            bool df2ac = tuple.importParameters.SourceChanged;
            bool deleteAttribs = tuple.importParameters.DeleteAttribs;

            // Same pattern as the index checks: for a PartialUpdate, CheckFlags gets whether each
            // deletion request is absent.
            CheckFlags(importType == ImportType.PartialUpdate ? !deleteContexts : true);
            CheckFlags(importType == ImportType.PartialUpdate ? !deleteIdContexts : true);
            CheckFlags(importType == ImportType.PartialUpdate ? !df2ac : true);
            CheckFlags(importType == ImportType.PartialUpdate ? !deleteAttribs : true);

            table.delete_contexts = ToShort(deleteContexts);
            table.delete_idcontexts = ToShort(deleteIdContexts);
            table.delete_fragments = ToShort(df2ac);
            table.delete_attribs = ToShort(deleteAttribs);

            // update flags
            flags.del_contexts |= deleteContexts;
            // Each batch-wide delete flag stays true once any TU in the batch has set it.
            flags.del_idcontexts |= deleteIdContexts;
            flags.del_fragments |= df2ac;
            flags.del_attribs |= deleteAttribs;

            // update TM
            if (importType != ImportType.PartialUpdate)
            {
                // Hashes, segment text and tags are filled only for non-partial imports, so a
                // partial update row leaves them at their defaults. Null tag data also leaves the
                // tag fields unset.
                table.source_hash = tu.Source.Hash;
                table.target_hash = tu.Target.Hash;
                table.source_segment = tu.Source.Text;
                table.target_segment = tu.Target.Text;
                table.relaxed_hash = tu.Source.RelaxedHash;
                if (tu.Source.SerializedTags != null)
                {
                    table.source_tags = tu.Source.SerializedTags;
                }
                if (tu.Target.SerializedTags != null)
                {
                    table.target_tags = tu.Target.SerializedTags;
                }
            }
            // Serialization version, user and date metadata, usage, token data and alignment data
            // are copied for every import type, including partial updates.
            table.serialization_version = tu.SerializationVersion;
            table.creation_date = Normalize(tu.CreationDate);
            table.creation_user = tu.CreationUser;
            table.change_date = Normalize(tu.ChangeDate);
            table.change_user = tu.ChangeUser;
            table.last_used_date = Normalize(tu.LastUsedDate);
            table.last_used_user = tu.LastUsedUser;
            table.usage_counter = tu.UsageCounter;
            if (tu.SourceTokenData != null)
            {
                table.source_token_data = tu.SourceTokenData;
            }
            if (tu.TargetTokenData != null)
            {
                table.target_token_data = tu.TargetTokenData;
            }
            table.alignment_data = tu.AlignmentData;
            // The alignment model date is written only when it has a value. Otherwise the field
            // keeps its default.
            if (tu.AlignModelDate.HasValue)
            {
                table.align_model_date = Normalize(tu.AlignModelDate.Value);
            }

            // Local time, put through DateTimeUtilities.Normalize. It is used only when the TU has
            // no insert date yet.
            DateTime currentTime = DateTimeUtilities.Normalize(DateTime.Now);

            // This writes the default back onto the caller's TranslationUnit, so the TU object
            // keeps the same insert date that is stored.
            if (!tu.InsertDate.HasValue)
            {
                tu.InsertDate = currentTime;
            }

            // GetValueOrDefault cannot fall back to the default here, because the value was filled
            // just above when it was missing.
            table.insert_date = Normalize(tu.InsertDate.GetValueOrDefault());
            // Enum values are stored as their int values, so renumbering any of these enums
            // changes the stored data.
            table.importtype = ((int) tuple.importParameters.Type);
            table.format = ((int) tu.Format);
            table.origin = ((int) tu.Origin);
            table.confirmationlevel = ((int) tu.ConfirmationLevel);
            tusDataTable.Add(table);
        }

        /// <summary>
        /// A null Contexts adds no rows. Each context value becomes one row holding its Context1
        /// and Context2 under the TU guid.
        /// </summary>
        private static void AddContextsToBatch(List<tucontexts> contextBatch, TranslationUnit tu, AddTuFlags flags)
        {
            if (tu.Contexts == null)
            {
                return;
            }
            foreach (var context in tu.Contexts.Values)
            {
                var tucontexts = new tucontexts
                {
                    guid = tu.Guid,
                    context1 = context.Context1,
                    context2 = context.Context2
                };
                contextBatch.Add(tucontexts);
                flags.has_tu_ctx = true;
            }
        }

        /// <summary>
        /// Null entries in batchTUs are skipped. All remaining TUs are sent in one procedure call,
        /// and the method returns a map from TU guid to the integer id the procedure returns. An
        /// empty or all-null batch still calls the procedure, with empty lists and every flag 0. If
        /// the procedure returns the same guid twice, Dictionary.Add throws an ArgumentException.
        /// </summary>
        public async Task<Dictionary<Guid, int>> AddTusAsync(
            (TranslationUnit tu, ImportParameters importParameters)?[] batchTUs,
            FuzzyIndexes indexes,
            long tokenizationSignatureHash,
            int tmid)
        {
            // batch data setup
            List<tudata7> tus = new List<tudata7>();
            List<tufeatures2> features = new List<tufeatures2>();
            List<tustringattributes> attributes = new List<tustringattributes>();
            List<tunumericattributes> numericattributes = new List<tunumericattributes>();
            List<tunumericattributes> picklistAttributes = new List<tunumericattributes>();
            List<tudateattributes2> dateAttributes = new List<tudateattributes2>();
            List<tucontexts> contextBatch = new List<tucontexts>();
            List<tuidcontexts> contextIdBatch = new List<tuidcontexts>();
            // One flags object collects the summary for the whole batch and is filled while each
            // TU is prepared.
            AddTuFlags flags = new AddTuFlags();
            foreach ((TranslationUnit tu, ImportParameters importParameters)? tuple in batchTUs)
            {
                if (tuple != null)
                {
                    // The attribute and context lists are passed as tuples. Their order must match
                    // the tuple element order PrepareBatchData unpacks, or rows land in the wrong
                    // list.
                    PrepareBatchData(tuple.Value,
                        tus, 
                        (attributes, numericattributes, dateAttributes, picklistAttributes), 
                        features, 
                        (contextBatch, contextIdBatch), 
                        indexes,
                        flags);
                }
            }
            Dictionary<Guid, int> results = new Dictionary<Guid, int>();
            // The whole procedure call, including reading its results, runs inside one
            // ConnectionScope.
            using (new ConnectionScope(this))
            {
                // The command is created with the TM id for the %% placeholder and runs as a
                // stored procedure call.
                using (NpgsqlCommand cmd = CreateCommand("add_tu_batch3_%%", tmid, true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("par_tubatch", tus);
                    cmd.Parameters.AddWithValue("par_tufeatures", features);
                    cmd.Parameters.AddWithValue("par_tustringattributes", attributes);
                    cmd.Parameters.AddWithValue("par_tunumericattributes", numericattributes);
                    cmd.Parameters.AddWithValue("par_tupicklistattributes", picklistAttributes);
                    cmd.Parameters.AddWithValue("par_tudateattributes", dateAttributes);

                    cmd.Parameters.AddWithValue("par_tucontexts", contextBatch);
                    cmd.Parameters.AddWithValue("par_tuidcontexts", contextIdBatch);

                    // Summary flags are 1 when at least one TU in the batch set them during
                    // preparation.
                    cmd.Parameters.AddWithValue("par_has_string_attr", ToShort(flags.has_string_attr));
                    cmd.Parameters.AddWithValue("par_has_numeric_attr", ToShort(flags.has_numeric_attr));
                    cmd.Parameters.AddWithValue("par_has_date_attr", ToShort(flags.has_date_attr));
                    cmd.Parameters.AddWithValue("par_has_picklist_attr", ToShort(flags.has_picklist_attr));
                    cmd.Parameters.AddWithValue("par_has_tu_ctx", ToShort(flags.has_tu_ctx));
                    cmd.Parameters.AddWithValue("par_has_id_ctx", ToShort(flags.has_id_ctx));
                    cmd.Parameters.AddWithValue("par_has_feature_1", ToShort(flags.has_feature_1));
                    cmd.Parameters.AddWithValue("par_has_feature_2", ToShort(flags.has_feature_2));
                    cmd.Parameters.AddWithValue("par_has_feature_4", ToShort(flags.has_feature_4));
                    cmd.Parameters.AddWithValue("par_has_feature_8", ToShort(flags.has_feature_8));

                    cmd.Parameters.AddWithValue("par_del_fi1", ToShort(flags.del_fi1));
                    cmd.Parameters.AddWithValue("par_del_fi2", ToShort(flags.del_fi2));
                    cmd.Parameters.AddWithValue("par_del_fi4", ToShort(flags.del_fi4));
                    cmd.Parameters.AddWithValue("par_del_fi8", ToShort(flags.del_fi8));
                    cmd.Parameters.AddWithValue("par_del_fragments", ToShort(flags.del_fragments));
                    cmd.Parameters.AddWithValue("par_del_contexts", ToShort(flags.del_contexts));
                    cmd.Parameters.AddWithValue("par_del_idcontexts", ToShort(flags.del_idcontexts));
                    cmd.Parameters.AddWithValue("par_del_attribs", ToShort(flags.del_attribs));

                    cmd.Parameters.AddWithValue("par_has_add", ToShort(flags.has_add));
                    cmd.Parameters.AddWithValue("par_has_update", ToShort(flags.has_update));
                    cmd.Parameters.AddWithValue("par_has_part_update", ToShort(flags.has_part_update));

                    // The tokenization signature hash is passed to the procedure unchanged.
                    cmd.Parameters.AddWithValue("par_tokenization_sig_hash", tokenizationSignatureHash);

                    // Each result row holds the TU guid in column 0 and its id in column 1, read
                    // through the GetInt32 helper.
                    using (DbDataReader reader = await cmd.ExecuteReaderAsync())
                    {
                        while (await reader.ReadAsync())
                        {
                            Guid guid = reader.GetGuid(0);
                            int id = GetInt32(reader, 1);
                            results.Add(guid, id);
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Returns true when the attach call succeeds. Returns false when
        /// IsUniqueConstraintException accepts the PostgresException. Any other PostgresException
        /// is rethrown, and other exception types propagate unchanged.
        /// </summary>
        public async Task<bool> AttachTmResourceAsync(int tmId, int resourceId)
        {
            using (new ConnectionScope(this))
            {
                // A text command using CALL with named :par placeholders, bound to the two integer
                // parameters below.
                using (NpgsqlCommand cmd = CreateCommand("call add_tm_resource(:par_tm_id, :par_resource_id)", true))
                {
                    cmd.Parameters.Add("par_tm_id", NpgsqlDbType.Integer).Value = tmId;
                    cmd.Parameters.Add("par_resource_id", NpgsqlDbType.Integer).Value = resourceId;
                    try
                    {
                        await cmd.ExecuteNonQueryAsync();
                        return true;
                    }
                    catch (PostgresException e)
                    {
                        if (IsUniqueConstraintException(e))
                        {
                            return false;
                        }
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Runs tm_cleanup_v2 and collects the removed objects as string pairs through
        /// GetDeletedSchemaObjects. The pool is cleared only after that, so the result is read on
        /// the connection that ran the cleanup.
        /// </summary>
        public async Task<IReadOnlyCollection<(string, string)>> CleanupSchemaAsync()
        {
            using (new ConnectionScope(this))
            {
                using (NpgsqlCommand cmd = CreateCommand("tm_cleanup_v2", false))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    var removed = await GetDeletedSchemaObjects(cmd);
                    HandleSchemaChange(NpgsqlConn);
                    return removed;
                }
            }
        }

        /// <summary>
        /// Checks FGA support for the TM before opening a connection scope. When the TM has no FGA
        /// support, the method returns without running anything.
        /// </summary>
        public async Task ClearAlignmentDataAsync(int tmId)
        {
            if (!await HasFgaSupport(tmId))
            {
                return;
            }
            using (new ConnectionScope(this))
            {
                using (NpgsqlCommand cmd = CreateCommand("call clear_alignment_data_%%()", tmId, false))
                {
                    await cmd.ExecuteNonQueryAsync();
                }
            }
        }

        /// <summary>
        /// Clears the pool of the given connection, so idle pooled connections opened before a
        /// schema change are not handed out again.
        /// </summary>
        private void HandleSchemaChange(NpgsqlConnection conn)
        {
            NpgsqlConnection.ClearPool(conn);
        }

        /// <summary>
        /// The container argument is not used. Both overloads create the same schema.
        /// </summary>
        public Task CreateSchemaAsync(Container container)
        {
            return CreateSchemaAsync();
        }

        /// <summary>
        /// Runs the main schema script, then the debug script only when UseDiagnosticConstraints is
        /// true. Then it records VERSION as CurrentVersion, reloads Npgsql types so the connection
        /// sees types the scripts created, and clears the pool. If a script throws, the version is
        /// never written.
        /// </summary>
        public async Task CreateSchemaAsync()
        {
            await ExecuteSchemaMultipleCommands("Garletor.LanguagePlatform.TranslationMemoryImpl.Storage.Pgsql.CreateSchemaPgsql.sql", false);
            if (UseDiagnosticConstraints())
            {
                await ExecuteSchemaMultipleCommands("Garletor.LanguagePlatform.TranslationMemoryImpl.Storage.Pgsql.CreateSchemaPgsqlDebug.sql", false);
            }
            await SetParameterAsync("VERSION", CurrentVersion);
            NpgsqlConn.ReloadTypes();
            HandleSchemaChange(NpgsqlConn);
        }

        /// <summary>
        /// Removes all attribute values of the given TUs. The procedure's scalar result is an int
        /// array of affected ids. A null or DBNull result gives an empty set.
        /// </summary>
        public async Task<HashSet<int>> DeleteAllAttributesValuesAsync(int tmId, HashSet<int> tuIds)
        {
            using (new ConnectionScope(this))
            {
                using (NpgsqlCommand cmd = CreateCommand("delete_all_attributes2_%%", tmId, false))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The HashSet is copied into an array because the procedure parameter takes an
                    // array.
                    cmd.Parameters.AddWithValue("par_tu_ids", tuIds.ToArray());
                    object result = await cmd.ExecuteScalarAsync();
                    if (result == null || result == DBNull.Value)
                    {
                        // ok so apparently none of our tuIds had any values
                        return new HashSet<int>();
                    }
                    return new HashSet<int>(result as int[]);
                }
            }
        }

        /// <summary>
        /// Returns true when the scalar result converts to a positive integer. A null result
        /// converts to 0 and gives false.
        /// </summary>
        public async Task<bool> DeleteAttributeAsync(int tmId, int key)
        {
            using (new ConnectionScope(this))
            {
                using (NpgsqlCommand cmd = CreateCommand("delete_attribute_%%", tmId, true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("par_id", NpgsqlDbType.Integer).Value = key;
                    return Convert.ToInt32(await cmd.ExecuteScalarAsync()) > 0;
                }
            }
        }

        /// <summary>
        /// Like DeleteAllAttributesValuesAsync, but limited to the listed attribute ids. Both
        /// collections are sent as arrays.
        /// </summary>
        public async Task<HashSet<int>> DeleteAttributesValuesAsync(int tmId, HashSet<int> tuIds, List<int> attributeIds)
        {
            using (new ConnectionScope(this))
            {
                using (NpgsqlCommand cmd = CreateCommand("delete_attributes2_%%", tmId, false))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("par_tu_ids", tuIds.ToArray());
                    cmd.Parameters.AddWithValue("par_attribute_ids", attributeIds.ToArray());
                    object result = await cmd.ExecuteScalarAsync();
                    if (result == null || result == DBNull.Value)
                    {
                        // ok so apparently none of our tuIds had any values
                        return new HashSet<int>();
                    }
                    return new HashSet<int>(result as int[]);
                }
            }
        }

        /// <summary>
        /// The match-type flag is 1 only for PrecedingAndFollowingSource and 0 for every other
        /// TextContextMatchType. The method returns whatever count ExecuteNonQueryAsync reports.
        /// </summary>
        public async Task<int> DeleteOrphanContextsAsync(int tmId, TextContextMatchType textContextMatchType)
        {
            using (new ConnectionScope(this))
            {
                using (NpgsqlCommand cmd = CreateCommand("call delete_orphan_contexts_%%(:cm_is_preceding_following)", tmId, true))
                {
                    cmd.Parameters.AddWithValue("cm_is_preceding_following", textContextMatchType == TextContextMatchType.PrecedingAndFollowingSource ? 1 : 0);
                    return await cmd.ExecuteNonQueryAsync();
                }
            }
        }

        /// <summary>
        /// Deletes one picklist value by attribute id and text value. Returns true when the scalar
        /// result converts to a positive integer.
        /// </summary>
        public async Task<bool> DeletePicklistValueAsync(int tmId, int attributeId, string value)
        {
            using (new ConnectionScope(this))
            {
                using (NpgsqlCommand cmd = CreateCommand("delete_picklist_value_%%", tmId, true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("par_attribute_id", NpgsqlDbType.Integer).Value = attributeId;
                    cmd.Parameters.Add("par_value", NpgsqlDbType.Varchar).Value = value;
                    return Convert.ToInt32(await cmd.ExecuteScalarAsync()) > 0;
                }
            }
        }

        /// <summary>
        /// Unlike the other delete methods, this result comes from the affected-row count of
        /// ExecuteNonQueryAsync, not from a scalar.
        /// </summary>
        public async Task<bool> DeleteResourceAsync(int key)
        {
            using (new ConnectionScope(this))
            {
                using (NpgsqlCommand cmd = CreateCommand("delete_resource", true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("par_id", key);
                    return (await cmd.ExecuteNonQueryAsync()) > 0;
                }
            }
        }

        /// <summary>
        /// The public path always checks the version before deleting.
        /// </summary>
        public Task<bool> DeleteTmAsync(int key)
        {
            return DeleteTm(key, true);
        }

        /// <summary>
        /// CheckVersion runs before the connection scope opens, so a version check that throws
        /// stops the deletion before any command is created.
        /// </summary>
        private async Task<bool> DeleteTm(int key, bool checkVersion)
        {
            if (checkVersion)
            {
                await CheckVersion();
            }
            string procedure = "delete_tm";
            using (new ConnectionScope(this))
            {              
                using (NpgsqlCommand cmd = CreateCommand(procedure, true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("par_id", NpgsqlDbType.Integer).Value = key;
                    return Convert.ToInt32(await cmd.ExecuteScalarAsync()) > 0;
                }
            }
        }

        /// <summary>
        /// Drops the schema objects of one TM through tm_dropschema_v2 and returns the removed
        /// objects as pairs. The pool is then cleared, as in CleanupSchemaAsync.
        /// </summary>
        public async Task<IReadOnlyCollection<(string, string)>> DeleteTmSchemaAsync(int key)
        {
            using (new ConnectionScope(this))
            {
                using (NpgsqlCommand cmd = CreateCommand("tm_dropschema_v2", true))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("par_tmid", NpgsqlDbType.Integer).Value = key;
                    var removed = await GetDeletedSchemaObjects(cmd);
                    HandleSchemaChange(NpgsqlConn);
                    return removed;
                }
            }
        }
    }
}
