/*
 * Defines the CLR classes that Npgsql maps onto PostgreSQL composite types, and registers them
 * with the process-wide type mapper. It also fills the update composite and the fuzzy-index
 * feature lists from a translation unit, and runs the stored procedure that edits system fields.
 * Two small readers round it out: one fetches typed column values by name, and one answers lookups
 * against field definitions. RemapComposites has to run before any command sends or reads these
 * types, because each class is resolved through the global mapping.
 */
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Npgsql;
using NpgsqlTypes;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryImpl.FGA;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
    internal partial class PgsqlStorage
    {
        /// <summary>
        /// Copies the unit's id, hashes and texts into dr, then adds its features to up to four
        /// caller-owned lists, keyed by tu.Id through AddFuzzyIndexData. The lists are passed in
        /// rather than created here, so one set can gather rows for many units before they are
        /// sent. Token data and tags are assigned only when present. A null value leaves dr's
        /// existing property as it was, which on a fresh instance means null.
        /// </summary>
        private static void Buildupdatetudata2Row(FuzzyIndexes indexes, List<fuzzyindexdata> fuzzyData1,
            List<fuzzyindexdata> fuzzyData2, List<fuzzyindexdata> fuzzyData4, List<fuzzyindexdata> fuzzyData8,
            TranslationUnit tu, updatetudata2 dr)
        {
            dr.id = tu.Id;
            dr.source_hash = tu.Source.Hash;
            dr.source_text = tu.Source.Text;
            dr.target_hash = tu.Target.Hash;
            dr.target_text = tu.Target.Text;
            dr.relaxed_hash = tu.Source.RelaxedHash;

            // The first list does not depend on the indexes flags. It gets rows whenever the
            // source has at least one feature, and an empty or null feature set adds nothing.
            if (tu.Source.Features != null && tu.Source.Features.Count > 0)
            {
                AddFuzzyIndexData(fuzzyData1, tu.Source.Features, tu.Id);
            }

            // The masked test needs every bit of SourceCharacterBased to be set in indexes. For
            // example, if indexes holds only TargetWordBased, this branch and the next one are
            // skipped and only fuzzyData8 can grow.
            if ((indexes & FuzzyIndexes.SourceCharacterBased) == FuzzyIndexes.SourceCharacterBased)
            {
                AddFuzzyIndexData(fuzzyData2, tu.Source.ConcordanceFeatures, tu.Id);
            }

            if ((indexes & FuzzyIndexes.TargetCharacterBased) == FuzzyIndexes.TargetCharacterBased)
            {
                AddFuzzyIndexData(fuzzyData4, tu.Target.ConcordanceFeatures, tu.Id);
            }

            if ((indexes & FuzzyIndexes.TargetWordBased) == FuzzyIndexes.TargetWordBased)
            {
                AddFuzzyIndexData(fuzzyData8, tu.Target.Features, tu.Id);
            }

            // If token data is absent, the property is not overwritten. A reused dr would keep the
            // previous unit's bytes, so callers should pass a new instance per unit.
            if (tu.SourceTokenData != null)
            {
                dr.source_token_data = tu.SourceTokenData;
            }

            if (tu.TargetTokenData != null)
            {
                dr.target_token_data = tu.TargetTokenData;
            }

            if (tu.Source.SerializedTags != null)
            {
                dr.source_tags = tu.Source.SerializedTags;
            }

            if (tu.Target.SerializedTags != null)
            {
                dr.target_tags = tu.Target.SerializedTags;
            }
        }

        /// <summary>
        /// Reset clears every mapping on the static global mapper before the list is registered
        /// again, so any composite left out here is unknown afterwards. The mapping is process-wide
        /// and shared by every connection, not kept per storage instance.
        /// </summary>
        private static void RemapComposites()
        {
            NpgsqlConnection.GlobalTypeMapper.Reset();
            NpgsqlConnection.GlobalTypeMapper.MapComposite<tuidhashes>("tuidhashes");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<tudata7>("tudata7");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<tufeatures2>("tufeatures2");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<tustringattributes>("tustringattributes");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<tunumericattributes>("tunumericattributes");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<tudateattributes2>("tudateattributes2");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<tucontexts>("tucontexts");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<tuidcontexts>("tuidcontexts");
            // The class name is singular but the PostgreSQL composite is named filterparams. The
            // string, not the class name, decides which type is bound.
            NpgsqlConnection.GlobalTypeMapper.MapComposite<filterparam>("filterparams");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<tuidwithcontext>("tuidwithcontext");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<fuzzysearchinfo>("fuzzysearchinfo");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<fuzzyindexdata>("fuzzyindexdata");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<updatetudata2>("updatetudata2");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<groupedtuids>("groupedtuids");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<tualignmentdata2>("tualignmentdata2");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<turow2>("turow2");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<contextrow>("contextrow");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<idcontextrow>("idcontextrow");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<contextcontentrow>("contextcontentrow");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<stringattribrow>("stringattribrow");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<numericattribrow>("numericattribrow");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<datetimeattribrow2>("datetimeattribrow2");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<picklistattribrow>("picklistattribrow");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<alignmentdatarow2>("alignmentdatarow2");
            // tuswithmetadata2 holds arrays of other composites, and those can only be read
            // because each element type is mapped in this same method.
            NpgsqlConnection.GlobalTypeMapper.MapComposite<tuswithmetadata2>("tuswithmetadata2");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<batchfuzzyresult>("batchfuzzyresult");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<tuiddtamatch>("tuiddtamatch");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<attributes>("attributes");
            NpgsqlConnection.GlobalTypeMapper.MapComposite<picklistvalues>("picklistvalues");
        }

        /// <summary>
        /// Sets the creation, change and use fields of the listed units in one stored-procedure
        /// call, then returns the tokens read back by GetTuIds. The connection scope and the
        /// command both stay open until that read finishes, because the await sits inside both
        /// using blocks.
        /// </summary>
        public async Task<IReadOnlyCollection<PersistentObjectToken>>
            EditTranslationUnitsSystemFieldsAsync(int tmId, IReadOnlyCollection<int> tuIds, SystemFieldsParameters systemFields)
        {
            using (new ConnectionScope(this))
            {
                // CreateCommand gets the procedure name template together with tmId. The command's
                // text is whatever it builds from the two.
                using (var cmd = CreateCommand("update_system_fields3_%%", tmId))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    // The id collection is turned into an int array, so Npgsql sends it as a
                    // single integer-array parameter rather than one parameter per id. An empty
                    // collection becomes an empty array.
                    cmd.Parameters.AddWithValue("par_tu_ids", tuIds.ToArray());
                    cmd.Parameters.Add("par_creationuser", NpgsqlDbType.Varchar).Value = systemFields.CreationUser;
                    cmd.Parameters.Add("par_changeuser", NpgsqlDbType.Varchar).Value = systemFields.ChangeUser;
                    cmd.Parameters.Add("par_useuser", NpgsqlDbType.Varchar).Value = systemFields.UseUser;
                    // The three dates are sent as timestamptz, so the DateTime kind of each value
                    // affects how Npgsql converts it.
                    cmd.Parameters.Add("par_creationdate", NpgsqlDbType.TimestampTz).Value = systemFields.CreationDate;
                    cmd.Parameters.Add("par_changedate", NpgsqlDbType.TimestampTz).Value = systemFields.ChangeDate;
                    cmd.Parameters.Add("par_usedate", NpgsqlDbType.TimestampTz).Value = systemFields.UseDate;
                    cmd.Parameters.Add("par_usecount", NpgsqlDbType.Integer).Value = systemFields.UseCount;

                    // This runs after every parameter has been added, so it sees the whole list,
                    // including any user or date left null in systemFields.
                    ReplaceNullParms(cmd);

                    return await GetTuIds(cmd);
                }
            }
        }

        /// <summary>
        /// Pairs a segment index with a matching translation unit id, as one row of a batch fuzzy
        /// search. Like every class here, its lowercase property names line up with the composite's
        /// attribute names.
        /// </summary>
        private class batchfuzzyresult
        {
            public int segmentix { get; set; }
            public int tuid { get; set; }
        }

        public class attributes
        {
            public Guid guid { get; set; }
            public string name { get; set; }
            public int type { get; set; }
        }

        /// <summary>
        /// One translation-unit row as read back from the database. Here format, origin and
        /// confirmationlevel are short, while tudata7 uses int for the same names, so the two
        /// composites are not interchangeable. Only insert_date is nullable.
        /// </summary>
        private class turow2
        {
            public int id { get; set; }
            public Guid guid { get; set; }
            public long source_hash { get; set; }
            public string source_segment { get; set; }
            public long target_hash { get; set; }
            public string target_segment { get; set; }
            public DateTime creation_date { get; set; }
            public string creation_user { get; set; }
            public DateTime change_date { get; set; }
            public string change_user { get; set; }
            public DateTime last_used_date { get; set; }
            public string last_used_user { get; set; }
            public int usage_counter { get; set; }
            public byte[] source_token_data { get; set; }
            public byte[] target_token_data { get; set; }
            public int serialization_version { get; set; }
            public byte[] source_tags { get; set; }
            public byte[] target_tags { get; set; }
            public short format { get; set; }
            public short origin { get; set; }
            public short confirmationlevel { get; set; }
            public DateTime? insert_date { get; set; }
        }

        /// <summary>
        /// Links a unit to a pair of 64-bit context values, and has no segment text.
        /// contextcontentrow carries the same pair along with the text, tags and token data of each
        /// context.
        /// </summary>
        private class contextrow
        {
            public int translation_unit_id { get; set; }
            public long context1 { get; set; }
            public long context2 { get; set; }
        }

        private class idcontextrow
        {
            public int translation_unit_id { get; set; }
            public string idcontext { get; set; }
        }

        private class contextcontentrow
        {
            public int translation_unit_id { get; set; }
            public long context1 { get; set; }
            public long context2 { get; set; }
            public string context1_segment { get; set; }
            public byte[] context1_tags { get; set; }
            public byte[] context1_token_data { get; set; }
            public string context2_segment { get; set; }
            public byte[] context2_tags { get; set; }
            public byte[] context2_token_data { get; set; }
            public int context1_serialization_version { get; set; }
            public int context2_serialization_version { get; set; }
        }

        private class stringattribrow
        {
            public int translation_unit_id { get; set; }
            public int attribute_id { get; set; }
            public string value { get; set; }
        }

        private class datetimeattribrow2
        {
            public int translation_unit_id { get; set; }
            public int attribute_id { get; set; }
            public DateTime value { get; set; }
        }

        private class numericattribrow
        {
            public int translation_unit_id { get; set; }
            public int attribute_id { get; set; }
            public int value { get; set; }
        }

        /// <summary>
        /// Unlike the other attribute rows, this one has no attribute_id. The value is a picklist
        /// item id, which FieldDefinitionsHelper.AttribIdFromPicklistItemId can turn back into the
        /// owning attribute.
        /// </summary>
        private class picklistattribrow
        {
            public int translation_unit_id { get; set; }
            public int value { get; set; }
        }

        public class picklistvalues
        {
            public Guid guid { get; set; }
            public string value { get; set; }
            public int attribute_id { get; set; }
        }

        /// <summary>
        /// align_model_date is nullable here and in tualignmentdata2, but not in tudata7, where a
        /// database null cannot be held as such.
        /// </summary>
        private class alignmentdatarow2
        {
            public int translation_unit_id { get; set; }
            public byte[] alignment_data { get; set; }
            public DateTime? align_model_date { get; set; }
            public DateTime insert_date { get; set; }
        }

        /// <summary>
        /// Carries units together with all their contexts and attributes as parallel arrays in one
        /// composite value. The rows are linked only by translation_unit_id, so callers have to
        /// group them by that id.
        /// </summary>
        private class tuswithmetadata2
        {
            public turow2[] tus { get; set; }
            public contextrow[] contexts { get; set; }
            public idcontextrow[] idcontexts { get; set; }
            public contextcontentrow[] contextcontents { get; set; }
            public stringattribrow[] stringattribs { get; set; }
            public numericattribrow[] numericattribs { get; set; }
            public datetimeattribrow2[] datetimeattribs { get; set; }
            public picklistattribrow[] picklistattribs { get; set; }
        }

        /// <summary>
        /// Filled by Buildupdatetudata2Row. Token data and tag arrays may stay null when the unit
        /// has none.
        /// </summary>
        public class updatetudata2
        {
            public int id { get; set; }
            public long source_hash { get; set; }
            public string source_text { get; set; }
            public long target_hash { get; set; }
            public string target_text { get; set; }
            public byte[] source_token_data { get; set; }
            public byte[] target_token_data { get; set; }
            public long relaxed_hash { get; set; }
            public byte[] source_tags { get; set; }
            public byte[] target_tags { get; set; }
        }

        /// <summary>
        /// One row of a fuzzy index: a feature value paired with the unit that has it. A unit with
        /// n features produces n such rows in the list it was added to.
        /// </summary>
        public class fuzzyindexdata
        {
            public int feature { get; set; }
            public int translation_unit_id { get; set; }
        }

        /// <summary>
        /// The full per-unit payload keyed by guid, including alignment data and the group of
        /// delete_ short fields. Those fields are sent as they are and are not read anywhere in
        /// this code.
        /// </summary>
        public class tudata7
        {
            public Guid guid { get; set; }
            public int id { get; set; }
            public long source_hash { get; set; }
            public long target_hash { get; set; }
            public string source_segment { get; set; }
            public string target_segment { get; set; }
            public DateTime creation_date { get; set; }
            public string creation_user { get; set; }
            public DateTime change_date { get; set; }
            public string change_user { get; set; }
            public DateTime last_used_date { get; set; }
            public string last_used_user { get; set; }
            public int usage_counter { get; set; }
            public byte[] source_token_data { get; set; }
            public byte[] target_token_data { get; set; }
            public byte[] alignment_data { get; set; }
            public DateTime align_model_date { get; set; }
            public DateTime insert_date { get; set; }
            public long relaxed_hash { get; set; }
            public int serialization_version { get; set; }
            public byte[] source_tags { get; set; }
            public byte[] target_tags { get; set; }
            public int importtype { get; set; }
            public int format { get; set; }
            public int origin { get; set; }
            public int confirmationlevel { get; set; }
            public short delete_fi1 { get; set; }
            public short delete_fi2 { get; set; }
            public short delete_fi4 { get; set; }
            public short delete_fi8 { get; set; }
            public short delete_fragments { get; set; }
            public short delete_contexts { get; set; }
            public short delete_idcontexts { get; set; }
            public short delete_attribs { get; set; }
        }

        public class tufeatures2
        {
            public Guid guid { get; set; }
            public int feature { get; set; }
            public int length { get; set; }
            public int type { get; set; }
        }

        /// <summary>
        /// Alignment data for an existing unit id, together with an array of 64-bit hashes.
        /// </summary>
        public class tualignmentdata2
        {
            public int tuid { get; set; }
            public byte[] data { get; set; }
            public DateTime? align_model_date { get; set; }
            public DateTime insert_date { get; set; }
            public long[] hashes { get; set; }
        }

        public class groupedtuids
        {
            public int tuid { get; set; }
            public int groupid { get; set; }
        }

        public class tustringattributes
        {
            public Guid guid { get; set; }
            public int attribute_id { get; set; }
            public string value { get; set; }
        }

        public class tunumericattributes
        {
            public Guid guid { get; set; }
            public int attribute_id { get; set; }
            public int value { get; set; }
        }

        public class tudateattributes2
        {
            public Guid guid { get; set; }
            public int attribute_id { get; set; }
            public DateTime value { get; set; }
        }

        public class filterparam
        {
            public string value { get; set; }
            public string type { get; set; }
        }

        public class fuzzysearchinfo
        {
            public int segmentix { get; set; }
            public int feature { get; set; }
        }

        public class tuidwithcontext
        {
            public int id { get; set; }
            public long context1 { get; set; }
        }

        public class tuiddtamatch
        {
            public int tuid { get; set; }
            public long fragmenthash { get; set; }
        }

        public class tucontexts
        {
            public Guid guid { get; set; }
            public long context1 { get; set; }
            public long context2 { get; set; }
        }

        public class tuidcontexts
        {
            public Guid guid { get; set; }
            public string idcontext { get; set; }
        }

        /// <summary>
        /// A source/target hash pair with no unit id, which suits lookups by content rather than by
        /// key.
        /// </summary>
        public class tuidhashes
        {
            public long sourcehash { get; set; }
            public long targethash { get; set; }
        }

        /// <summary>
        /// Reads typed values from a data reader using a name-to-ordinal map, so a query can return
        /// any subset of the tuCols columns in any order.
        /// </summary>
        private class DataReaderHelper
        {
            readonly Dictionary<string, int> _map;
            readonly DbDataReader _dr;

            public DataReaderHelper(Dictionary<string, int> map,
                    DbDataReader dr)
            {
                _map = map;
                _dr = dr;
            }

            T GetValue<T>(tuCols colName, Func<DbDataReader, int, T> f)
            {
                // The key is the enum member's name, so the map must use exactly those spellings,
                // such as "source_hash". A column missing from the map quietly gives the default
                // value instead of throwing.
                if (!_map.TryGetValue(colName.ToString(), out int ix))
                {
                    return default(T);
                }

                // A database null also gives the default value. GetInt32 then returns 0,
                // GetDateTime returns DateTime.MinValue, and GetString and GetByteArray return
                // null, so a stored zero and a null cannot be told apart.
                if (_dr.IsDBNull(ix))
                {
                    return default(T);
                }

                return f(_dr, ix);
            }

            public Guid GetGuid(tuCols colName) => GetValue(colName, (dr, ix) => dr.GetGuid(ix));

            public int GetInt32(tuCols colName) => GetValue(colName, (dr, ix) => dr.GetInt32(ix));

            public long GetInt64(tuCols colName) => GetValue(colName, (dr, ix) => dr.GetInt64(ix));

            public string GetString(tuCols colName) => GetValue(colName, (dr, ix) => dr.GetString(ix));

            public DateTime GetDateTime(tuCols colName) => GetValue(colName, (dr, ix) => dr.GetDateTime(ix));

            /// <summary>
            /// Byte arrays go through GetFieldValue, which returns the whole value at once rather
            /// than reading it in chunks.
            /// </summary>
            public byte[] GetByteArray(tuCols colName) => GetValue(colName, (dr, ix) => dr.GetFieldValue<byte[]>(ix));
        }

        /// <summary>
        /// Builds its lookup tables lazily, on the first query and not in the constructor. A null
        /// FieldDefinitions is therefore accepted until something actually asks about an attribute.
        /// </summary>
        private class FieldDefinitionsHelper
        {
            Dictionary<int, Field> _map;
            Dictionary<int, int> _itemToAttribIdMap;
            readonly FieldDefinitions _fd;

            public FieldDefinitionsHelper(FieldDefinitions fd)
            {
                _fd = fd;
            }

            /// <summary>
            /// Both dictionaries are created together, and _map is the flag that they are ready.
            /// Any later call returns straight away.
            /// </summary>
            void EsnureInitted()
            {
                if (_map != null)
                {
                    return;
                }

                if (_fd == null)
                {
                    // The error is raised only when a lookup is made with no definitions, meaning
                    // attribute rows arrived that cannot be resolved.
                    throw new InvalidOperationException("TU attributes returned but no FieldDefinitions provided");
                }

                _map = new Dictionary<int, Field>();
                _itemToAttribIdMap = new Dictionary<int, int>();

                foreach (var fd in _fd)
                {
                    // Add throws on a repeated ResourceId.Id, so each field in the definitions
                    // must have a distinct id.
                    _map.Add(fd.ResourceId.Id, fd);

                    if (fd is PicklistField pl)
                    {
                        foreach (var item in pl.Picklist)
                        {
                            // Every item of every picklist field points back to its field's id.
                            // Two fields sharing an item id would make Add throw here.
                            _itemToAttribIdMap.Add(item.ID.Value, fd.ResourceId.Id);
                        }
                    }
                }
            }

            public string FieldName(int attribId)
            {
                EsnureInitted();

                // An unknown attribute id throws KeyNotFoundException from the indexer instead of
                // returning null.
                return _map[attribId].Name;
            }

            public FieldValueType FieldValueType(int attribId)
            {
                EsnureInitted();

                return _map[attribId].ValueType;
            }

            /// <summary>
            /// Converts a picklistattribrow value into the attribute it belongs to. For example, if
            /// item 12 belongs to field 5, passing 12 returns 5.
            /// </summary>
            public int AttribIdFromPicklistItemId(int id)
            {
                EsnureInitted();

                return _itemToAttribIdMap[id];
            }
        }

        /// <summary>
        /// Each member's name, through ToString, is the column key that DataReaderHelper looks up.
        /// Renaming a member changes which column is read, and tokenization_sig_hash has no
        /// matching turow2 property.
        /// </summary>
        enum tuCols
        {
            id, guid, source_hash, target_hash, source_segment, target_segment,
            creation_date, creation_user, change_date, change_user, last_used_date,
            last_used_user, usage_counter, source_token_data, target_token_data, tokenization_sig_hash,
            serialization_version, source_tags, target_tags, format, origin, confirmationlevel, insert_date
        }
    }
}
