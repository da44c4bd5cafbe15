using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    ///     Type of resource which matched: MT, TB, TM.
    /// </summary>
    public enum ResourceType
    {
        /// <summary>
        /// TB sits between MT and TM here, so TB=1 and TM=2, unlike ResourceInstanceType.
        /// </summary>
        [EnumMember(Value = "MT")] MT,

        /// <summary>
        ///     Termbase.
        /// </summary>
        [EnumMember(Value = "TB")] TB,
        [EnumMember(Value = "TM")] TM
    }
}
