/*
 * Lists the quantities a cost can be tested against; WordCount, at 0, is the default.
 */
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.PricingModel
{
    public enum CostVariable
    {
        [EnumMember(Value = "WordCount")]
        WordCount,
        [EnumMember(Value = "RunningTotal")]
        RunningTotal
    }
}
