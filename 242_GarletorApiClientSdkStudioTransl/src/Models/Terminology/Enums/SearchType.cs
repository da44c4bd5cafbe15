using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums
{
    /// <summary>
    ///     Search type the search is to be performed with, NORMAL means the search is exact except for casing and
    ///     intermediary inline tag insertions if the search content is a document. If you wish to perform a fuzzier search,
    ///     you can use FUZZY_TRI for tri-gram based fuzziness or FUZZY for edit-distance based fuzziness. For whole documents
    ///     lucene query syntax is supported https://lucene.apache.org/core/2_9_4/queryparsersyntax.html This is a newer version
    ///     of the FUZZY lookup.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum SearchType
    {
        /// <summary>
        /// Same names as TerminologySettingLookupType but different numbers: here FUZZY is 1 and
        /// FUZZY_TRI is 2, there the reverse. Convert by name, never by casting.
        /// </summary>
        NORMAL = 0,

        FUZZY = 1,

        FUZZY_TRI = 2
    }
}
