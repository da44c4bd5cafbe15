/*
 * Holds a fixed catalogue of context definitions keyed by short uppercase codes and hands them out
 * by code. The static dictionary is filled once, when the class is first used. It holds one
 * StandardContextTypes.ContextData per code, each built from a name resource, the code itself, a
 * description resource and a display color. Judging by their resource keys, the entries cover text
 * variables, cross-reference formats, conditional text, numbering and bullets, many
 * CONTEXT_FILEINFO_ metadata fields, index titles, footnote options and alternative text.
 * GetByCode is the only way in: it does an exact lookup and returns null for any code the table
 * lacks, so each caller must handle a missing context itself.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common
{
    /// <summary>
    /// All members are static, so instances add nothing. Only a few entries carry a named color.
    /// The two variable entries use violets and the two cross-reference entries use sky blues. HDN,
    /// NF and BF use Snow, the three footnote prefix, suffix and separator entries use LightBlue,
    /// and ALT uses Silver. All CONTEXT_FILEINFO_ entries, IDX and FOP pass Color.Empty, which a
    /// reader of the data can tell apart with Color.IsEmpty.
    /// </summary>
    public sealed class CustomContexts
    {
        /// <summary>
        /// Private and only read through TryGetValue, so nothing changes the table after it is
        /// built. Each key equals the code passed as the second ContextData argument, as every
        /// entry here does, so the code a caller looks up is the code the returned data carries.
        /// Keys must be unique: a repeated key makes the initializer's Add throw while this static
        /// field is set up, which surfaces as a TypeInitializationException on first use of the
        /// class. The default string comparer is ordinal and case-sensitive. The name and
        /// description resources are read once, at that moment.
        /// </summary>
        private static readonly Dictionary<string, StandardContextTypes.ContextData> _customContextsByCode =
            new Dictionary<string, StandardContextTypes.ContextData>
            {
                {"VC", new StandardContextTypes.ContextData(StringResources.CONTEXT_TEXT_VARIABLE_COLLECTION_NAME, "VC", 
                    StringResources.CONTEXT_TEXT_VARIABLE_COLLECTION_DESC, Color.DarkViolet)},
                {"V", new StandardContextTypes.ContextData(StringResources.CONTEXT_TEXT_VARIABLE_NAME, "V", 
                    StringResources.CONTEXT_TEXT_VARIABLE_DESC, Color.Violet)},
                {"XRS", new StandardContextTypes.ContextData(StringResources.CONTEXT_CROSS_REF_FORMAT_COLLECTION_NAME, "XRS", 
                    StringResources.CONTEXT_CROSS_REF_FORMAT_COLLECTION_DESC, Color.DeepSkyBlue)},
                {"XRF", new StandardContextTypes.ContextData(StringResources.CROSS_REF_FORMAT_NAME, "XRF", 
                    StringResources.CROSS_REF_FORMAT_DESC, Color.SkyBlue)},
                {"HDN",new StandardContextTypes.ContextData(StringResources.CONTEXT_HDN_COND_TEXT_NAME, "HDN", StringResources.CONTEXT_HDN_COND_TEXT_DESC, Color.Snow)},
                {"NF",new StandardContextTypes.ContextData(StringResources.B_NUMBER_CONTEXT, "NF", StringResources.B_NUMBER_CONTEXT_DESC, Color.Snow)},
                {"BF",new StandardContextTypes.ContextData(StringResources.B_BULLET_CONTEXT, "BF", StringResources.B_BULLET_CONTEXT_DESC, Color.Snow)},
                
                {"AU",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_AUTHOR_NAME, "AU", StringResources.CONTEXT_FILEINFO_AUTHOR_DESC, Color.Empty)},
                {"DES",new StandardContextTypes.ContextData( StringResources.CONTEXT_FILEINFO_DESC_NAME, "DES", StringResources.CONTEXT_FILEINFO_DESC_DESC, Color.Empty)},
                {"CTG",new StandardContextTypes.ContextData( StringResources.CONTEXT_FILEINFO_CATEGORY_NAME, "CTG", StringResources.CONTEXT_FILEINFO_CATEGORY_DESC, Color.Empty)},
                {"CRT",new StandardContextTypes.ContextData( StringResources.CONTEXT_FILEINFO_CREDIT_NAME, "CRT", StringResources.CONTEXT_FILEINFO_CREDIT_DESC, Color.Empty)},
                {"SRC",new StandardContextTypes.ContextData( StringResources.CONTEXT_FILEINFO_SOURCE_NAME, "SRC", StringResources.CONTEXT_FILEINFO_SOURCE_DESC, Color.Empty)},
                {"HDL",new StandardContextTypes.ContextData( StringResources.CONTEXT_FILEINFO_HEADLINE_NAME, "HDL", StringResources.CONTEXT_FILEINFO_HEADLINE_DESC, Color.Empty)},
                {"INS",new StandardContextTypes.ContextData( StringResources.CONTEXT_FILEINFO_INSTRUCTION_NAME, "INS", StringResources.CONTEXT_FILEINFO_INSTRUCTION_DESC, Color.Empty)},
                {"TRF",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_TRANS_REF_NAME, "TRF", StringResources.CONTEXT_FILEINFO_TRANS_REF_DESC, Color.Empty)},
                {"SCT",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_SUPPL_CAT_NAME, "SCT", StringResources.CONTEXT_FILEINFO_SUPPL_CAT_DESC, Color.Empty)},
                {"SRM",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_SI_MOD_NAME, "SRM", StringResources.CONTEXT_FILEINFO_SI_MOD_DESC, Color.Empty)},
                {"SRD",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_SI_DESC_NAME, "SRD", StringResources.CONTEXT_FILEINFO_SI_DESC_DESC, Color.Empty)},
                {"SRN",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_SI_NO_NAME, "SRN", StringResources.CONTEXT_FILEINFO_SI_NO_DESC, Color.Empty)},

                {"PTN",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_PAT_NAME_NAME, "PTN", StringResources.CONTEXT_FILEINFO_PAT_NAME_DESC, Color.Empty)},
                {"PTI",new StandardContextTypes.ContextData( StringResources.CONTEXT_FILEINFO_PAT_ID_NAME, "PTI", StringResources.CONTEXT_FILEINFO_PAT_ID_DESC, Color.Empty)},
                {"STD",new StandardContextTypes.ContextData( StringResources.CONTEXT_FILEINFO_STUDY_DESC_NAME, "STD", StringResources.CONTEXT_FILEINFO_STUDY_DESC_DESC, Color.Empty)},
                {"STI",new StandardContextTypes.ContextData( StringResources.CONTEXT_FILEINFO_STUDY_ID_NAME, "STI", StringResources.CONTEXT_FILEINFO_STUDY_ID_DESC, Color.Empty)},
                {"STP",new StandardContextTypes.ContextData( StringResources.CONTEXT_FILEINFO_STUDY_PHYS_NAME, "STP", StringResources.CONTEXT_FILEINFO_STUDY_PHYS_DESC, Color.Empty)},
                {"EQI",new StandardContextTypes.ContextData( StringResources.CONTEXT_FILEINFO_EQP_INST_NAME, "EQI", StringResources.CONTEXT_FILEINFO_EQP_INST_DESC, Color.Empty)},
                {"EQM",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_EQP_MANF_NAME, "EQM", StringResources.CONTEXT_FILEINFO_EQP_MANF_DESC, Color.Empty)},

                {"CTY",new StandardContextTypes.ContextData( StringResources.CONTEXT_FILEINFO_CITY_NAME, "CTY", StringResources.CONTEXT_FILEINFO_CITY_DESC, Color.Empty)},
                {"RGN",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_REGION_NAME, "RGN", StringResources.CONTEXT_FILEINFO_REGION_DESC, Color.Empty)},
                {"PNC",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_PINCODE_NAME, "PNC", StringResources.CONTEXT_FILEINFO_PINCODE_DESC, Color.Empty)},
                {"CNT",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_COUNTRY_NAME, "CNT", StringResources.CONTEXT_FILEINFO_COUNTRY_DESC, Color.Empty)},
                {"PHN",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_PHONE_NAME, "PHN", StringResources.CONTEXT_FILEINFO_PHONE_DESC, Color.Empty)},
                {"EML",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_EMAIL_NAME, "EML", StringResources.CONTEXT_FILEINFO_EMAIL_DESC, Color.Empty)},
                {"URL",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_URL_NAME, "URL", StringResources.CONTEXT_FILEINFO_URL_DESC, Color.Empty)},
                {"ING",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_INTL_GENRE_NAME, "ING", StringResources.CONTEXT_FILEINFO_INTL_GENRE_DESC, Color.Empty)},
                {"IPS",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_IPTC_SCENE_NAME, "IPS", StringResources.CONTEXT_FILEINFO_IPTC_SCENE_DESC, Color.Empty)},
                {"IPL",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_LOCATION_NAME, "IPL", StringResources.CONTEXT_FILEINFO_LOCATION_DESC, Color.Empty)},
                {"IMC",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_IMAGE_CITY_NAME, "IMC", StringResources.CONTEXT_FILEINFO_IMAGE_CITY_DESC, Color.Empty)},
                {"IST",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_IPTC_STATE_NAME, "IST", StringResources.CONTEXT_FILEINFO_IPTC_STATE_DESC, Color.Empty)},
                {"ICY",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_IPTC_COUNTRY_NAME, "ICY", StringResources.CONTEXT_FILEINFO_IPTC_COUNTRY_DESC, Color.Empty)},
                {"IWS",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_WEBSTATEMENT_NAME, "IWS", StringResources.CONTEXT_FILEINFO_WEBSTATEMENT_DESC, Color.Empty)},
                {"UST",
                    new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_USAGE_TERMS_NAME, "UST", StringResources.CONTEXT_FILEINFO_USAGE_TERMS_DESC,Color.Empty)},
                {
                    "ICW",
                    new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_CAPTIONWRITER_NAME, "ICW", StringResources.CONTEXT_FILEINFO_CAPTIONWRITER_DESC,Color.Empty)
                },
                {"IAP",new StandardContextTypes.ContextData( StringResources.CONTEXT_FILEINFO_AUTHORSPOSITION_NAME, "IAP", StringResources.CONTEXT_FILEINFO_AUTHORSPOSITION_DESC, Color.Empty)},
                {"ICC",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_IPTC_COUNT_COD_NAME, "ICC", StringResources.CONTEXT_FILEINFO_IPTC_COUNT_COD_DESC, Color.Empty)},
                {"SBC",new StandardContextTypes.ContextData( StringResources.CONTEXT_FILEINFO_SUBJECT_CODE_NAME, "SBC", StringResources.CONTEXT_FILEINFO_SUBJECT_CODE_DESC, Color.Empty)},

                {"TPN",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_TAPE_NAME, "TPN", StringResources.CONTEXT_FILEINFO_TAPE_DESC, Color.Empty)},
                {"SCN",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_SCENE_NAME, "SCN", StringResources.CONTEXT_FILEINFO_SCENE_DESC, Color.Empty)},
                {"SNM",new StandardContextTypes.ContextData( StringResources.CONTEXT_FILEINFO_SHOT_NAME, "SNM", StringResources.CONTEXT_FILEINFO_SHOT_DESC, Color.Empty)},
                {"LGC",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_LOG_CNAME, "LGC", StringResources.CONTEXT_FILEINFO_LOG_CDESC, Color.Empty)},
                {"ATN",new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_ALTTAPE_NAME, "ATN", StringResources.CONTEXT_FILEINFO_ALTTAPE_DESC, Color.Empty)},
                {"ART", 
                    new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_ARTIST_NAME, "ART", StringResources.CONTEXT_FILEINFO_ARTIST_DESC,
                    Color.Empty)},
                {"ALB",
                    new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_ALBUM_NAME, "ALB",
                    StringResources.CONTEXT_FILEINFO_ALBUM_DESC, Color.Empty)},
                {"GNR",
                    new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_GENRE_NAME, "GNR", StringResources.CONTEXT_FILEINFO_GENRE_DESC, Color.Empty)},
                {"CMP", 
                    new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_COMPOSER_NAME, "CMP",
                    StringResources.CONTEXT_FILEINFO_COMPOSER_DESC, Color.Empty)},
                {"ENG",
                    new StandardContextTypes.ContextData(StringResources.CONTEXT_FILEINFO_ENGINEER_NAME, "ENG",
                    StringResources.CONTEXT_FILEINFO_ENGINEER_DESC, Color.Empty)},
                {"IDX",new StandardContextTypes.ContextData( StringResources.CONTEXT_INDEX_TITLE, 
                "IDX",StringResources.CONTEXT_INDEX_TITLE_DESC, Color.Empty)},
                 {"FOP",
                    new StandardContextTypes.ContextData(StringResources.CONTEXT_FN_OPTION, 
                    "FOP", StringResources.CONTEXT_FN_OPTION_DESC, Color.Empty)},

                {"FPX",new StandardContextTypes.ContextData( StringResources.CONTEXT_FN_PREFIX, "FPX", StringResources.CONTEXT_FN_PREFIX_DESC, Color.LightBlue)                  },
                {"FSX",new StandardContextTypes.ContextData(StringResources.CONTEXT_FN_SUFFIX, "FSX", StringResources.CONTEXT_FN_SUFFIX_DESC, Color.LightBlue)},
                          {"FSP",new StandardContextTypes.ContextData(StringResources.CONTEXT_FN_SEPARATOR, "FSP", StringResources.CONTEXT_FN_SEPARATOR_DESC, Color.LightBlue)},
                          {"ALT",new StandardContextTypes.ContextData(StringResources.AlternativeTextContextInformationName, "ALT", StringResources.AlternativeTextContextInformationDescription, Color.Silver)}
            };

        /// <summary>
        /// Returns the ContextData registered for a code, or null when there is none. The lookup is
        /// exact. For example, GetByCode("XRF") gives the entry built from CROSS_REF_FORMAT_NAME
        /// with SkyBlue, while GetByCode("xrf") or GetByCode("XRF ") finds nothing and returns
        /// null. A null argument is not turned into a null result: Dictionary.TryGetValue rejects
        /// it with an ArgumentNullException.
        /// </summary>
        public static StandardContextTypes.ContextData GetByCode(string contextCode)
        {
            // Set by TryGetValue; on a miss it receives the default for a reference type, null.
            StandardContextTypes.ContextData contextData;
            // A single hash lookup that does not throw for an unknown key, unlike the indexer, and
            // avoids searching twice with ContainsKey.
            if (_customContextsByCode.TryGetValue(contextCode, out contextData))
            {
                // This is the object stored in the table, not a copy, so every lookup of this code
                // returns the same instance.
                return contextData;
            }
            // Unknown codes yield null rather than an exception, so the result must be checked
            // before use.
            return null;
        }
    }
}
