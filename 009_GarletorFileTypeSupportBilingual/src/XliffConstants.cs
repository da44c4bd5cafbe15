/*
 * Collects the string literals needed to read and write an XLIFF 1.2 document that also uses an
 * extension namespace: the fixed namespace URIs and prefix, element and attribute names, attribute
 * values, and keys for extended properties. Every member is an internal constant, so the public
 * class exposes nothing outside its assembly, and each value is compiled into the code that reads
 * it.
 */
namespace Garletor.FileTypeSupport.Bilingual.WsXliff
{
    public class XliffConstants
    {
        //constants
        internal const string WORLD_SERVER = "WorldServer";
        /// <summary>
        /// Composite format string in which string.Format fills {0} and {1}, so the arguments "a"
        /// and "b" give "++++ Created by:a at b ++++" followed by a newline.
        /// </summary>
        internal const string COMMENT_DELIMITER = "++++ Created by:{0} at {1} ++++\n";
        internal const string WS_TM = "WorldServer TM";
        /// <summary>
        /// Namespace URI defined by the XLIFF 1.2 standard.
        /// </summary>
        internal const string URN_XLIFF = "urn:oasis:names:tc:xliff:document:1.2";      //xliff namespace
        internal const string URN_WS = "http://www.idiominc.com/ws/asset";      //worldserver namespace
        /// <summary>
        /// Prefix for the extension namespace above; the prefixed element names below spell it out
        /// literally, so changing it here alone leaves them inconsistent.
        /// </summary>
        internal const string WS_NS_PREFIX = "iws";     //worldserver namespace prefix
        /// <summary>
        /// Segment IDs are held as strings, and this one is the string "0", not a number.
        /// </summary>
        internal const string INITIAL_SEGMENT_ID = "0"; //the initial segment ID
        internal const string DEPENDENCY_ID = "WORLDSERVER_ORIGINAL_XLIFF";

        //XLIFF elements
        internal const string ELEM_XLIFF = "xliff";
        internal const string ELEM_FILE = "file";
        internal const string ELEM_HEADER = "header";
        internal const string ELEM_BODY = "body";
        internal const string ELEM_TRANS_UNIT = "trans-unit";
        internal const string ELEM_COUNT = "count";

        //custom element
        internal const string ELEM_SPLIT_MERGE = "iws:split-merge";
        internal const string ELEM_STEP_LOCK = "iws:steplock";
        internal const string ELEM_COMMENT_ON_LOCK = "iws:comment-on-locked-segments";
        internal const string ELEM_SOURCE = "source";
        internal const string ELEM_TARGET = "target";
        internal const string ELEM_SEGMENT_METADATA = "iws:segment-metadata";
        /// <summary>
        /// Each _NO_NS constant holds the same element name as the prefixed constant just above it,
        /// with the prefix removed.
        /// </summary>
        internal const string ELEM_SEGMENT_METADATA_NO_NS = "segment-metadata";
        internal const string ELEM_STATUS = "iws:status";
        internal const string ELEM_STATUS_NO_NS = "status";
        internal const string ELEM_NOTE = "note";
        internal const string ELEM_MARKUP_SEG = "iws:markup-seg";
        internal const string ELEM_PH = "ph";
        internal const string ELEM_ALT_TRANS = "alt-trans";
        internal const string ELEM_SEG_HISTORY = "iws:segment-history";
        internal const string ELEM_BOUNDARY_SEG = "iws:boundary-seg";
        internal const string ELEM_BOUNDARY_SEG_NO_NS = "boundary-seg";
        internal const string ELEM_EXTENSION_LEVEL = "iws:extension-level";
        internal const string ELEM_ASSET_DATA = "iws:asset-data";
        internal const string ELEM_ASSET_ID = "iws:seg_asset_id";
        internal const string ELEM_TAKS_ID = "iws:task_id";

        //XLIFF attributes
        internal const string ATTR_SOURCE_LANGUAGE = "source-language";
        internal const string ATTR_TARGET_LANGUAGE = "target-language";
        internal const string ATTR_DATA_TYPE = "datatype";
        internal const string ATTR_ORIGINAL = "original";
        internal const string ATTR_TOOL = "tool";
        internal const string ATTR_DISABLE = "disable";
        internal const string ATTR_ID = "id";
        internal const string ATTR_TRANSLATE = "translate";

        //custom attribute
        internal const string ATTR_TM_SCORE = "tm_score";
        internal const string ATTR_WORD_COUNT = "ws_word_count";
        internal const string ATTR_SEGMENT_LENGTH = "max_segment_length";
        internal const string ATTR_MATCH_QUALITY = "match-quality";
        internal const string ATTR_TARGET_CONTENT = "target_content";
        internal const string ATTR_TRANSLATION_TYPE = "translation_type";
        internal const string ATTR_TRANSLATION_STATUS = "translation_status";
        internal const string ATTR_MULTIPLE_EXACT = "multiple_exact";
        internal const string ATTR_REPAIR_STATUS = "repair_status";
        internal const string ATTR_LOCK_STATUS = "lock_status";
        internal const string ATTR_X = "x";
        internal const string ATTR_SEQUENCE = "sequence";
        internal const string ATTR_AIS_SRC_PATH = "ais-src-path";
        internal const string ATTR_AIS_TRG_PATH = "ais-tgt-path";
        internal const string ATTR_PROPAGATED = "propagated";
        internal const string ATTR_TM_ORIGIN = "tm_origin";
        internal const string ATTR_SEG_DOC_ID = "seg_doc_id";

        // attribute values
        internal const string VALUE_FALSE = "false";
        internal const string VALUE_NO = "no";
        internal const string VALUE_LOCKED = "locked";
        internal const string VALUE_UNLOCKED = "unlocked";
        internal const string VALUE_PLACEHOLDERS_ONLY = "placeholders_only";
        /// <summary>
        /// The constant names do not follow the strings: VALUE_MACHINE_TRANSLATION is
        /// "machine_translation_mt" and VALUE_AUTO_TRANSLATION is "machine_translation", so choose
        /// by the value needed.
        /// </summary>
        internal const string VALUE_MANUAL_TRANSLATION = "manual_translation";
        internal const string VALUE_MACHINE_TRANSLATION = "machine_translation_mt";
        internal const string VALUE_AUTO_TRANSLATION = "machine_translation";
        internal const string VALUE_PROPAGATED_EXACT = "exact";
        internal const string VALUE_FROM_TRANSLATION_TOOL_TM = "from_translation_tool_tm";
        internal const string VALUE_PENDING = "pending";
        internal const string VALUE_FINISHED = "finished";
        internal const string VALUE_REJECTED = "rejected";
        /// <summary>
        /// Holds a capitalized "Static", the same string as VALUE_STEPLOCK_STATIC; an ordinal
        /// comparison with "static" would not match.
        /// </summary>
        internal const string VALUE_STATIC = "Static";
        internal const string VALUE_GUARANTEED = "guaranteed";
        /// <summary>
        /// Step-lock values are capitalized words, and the last one contains a space: "Translate
        /// No".
        /// </summary>
        internal const string VALUE_STEPLOCK_NONE = "None";
        internal const string VALUE_STEPLOCK_STATIC = "Static";
        internal const string VALUE_STEPLOCK_DYNAMIC = "Dynamic";
        internal const string VALUE_STEPLOCK_NO_TRANS = "Translate No";

        //WorldServer extended xliff properties
        internal const string KEY_SPLIT_MERGE = "AllowSplitMerge";
        internal const string KEY_TOTAL_WORD_COUNT = "TotalWordCount";
        internal const string KEY_LOCK_TYPE = "LockType";
        internal const string KEY_COMMENT_ON_LOCK = "AllowCommentOnLock";
        internal const string KEY_AIS_SRC_PATH = "AisSrcPath";
        internal const string KEY_AIS_TRG_PATH = "AisTrgPath";
        internal const string KEY_DOC_DATA_TYPE = "DocDataType";
    }
}
