using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>
    ///     Describes which kind of matching to perform in search: simple, fuzzy or fuzzy tri.
    /// </summary>
    public enum TerminologySettingLookupType
    {
        /// <summary>
        /// Order is not by fuzziness: NORMAL=0, FUZZY_TRI=1, FUZZY=2, so don't compare these
        /// numerically.
        /// </summary>
        [EnumMember(Value = "NORMAL")] NORMAL,
        [EnumMember(Value = "FUZZY_TRI")] FUZZY_TRI,
        [EnumMember(Value = "FUZZY")] FUZZY
    }
}
