using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>
    ///     The translation memory to use with the reference "type" field. A custom type may be used as well.
    /// </summary>
    public enum ResourceInstanceType
    {
        /// <summary>
        /// Numeric values follow position: MT=0, TM=1, TB=2, unlike ResourceType, where TB=1 and
        /// TM=2.
        /// </summary>
        [EnumMember(Value = "MT")] MT,
        [EnumMember(Value = "TM")] TM,
        [EnumMember(Value = "TB")] TB
    }
}
