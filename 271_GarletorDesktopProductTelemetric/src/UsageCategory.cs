/*
 * Data contract enum of usage categories; numbering starts at 1, so the values run from 1 to 4 and
 * 0 has no member.
 */
using System.Runtime.Serialization;

namespace Garletor.Desktop.ProductTelemetrics.Contracts
{
    [DataContract]
    public enum UsageCategory
    {
        [EnumMember]
        TmBatchOperation = 1,

        [EnumMember]
        TmInteractiveSearch,

        [EnumMember]
        TmConcordanceSearch,

        [EnumMember]
        Other
    }
}
