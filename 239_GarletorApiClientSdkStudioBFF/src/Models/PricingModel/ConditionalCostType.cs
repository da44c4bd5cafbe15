/*
 * Lists how a conditional cost is expressed; the text matches the names, and Percentage, at 0, is
 * the default.
 */
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.PricingModel
{
    public enum ConditionalCostType
    {
        [EnumMember(Value = "Percentage")]
        Percentage,
        [EnumMember(Value = "Absolute")]
        Absolute,
        [EnumMember(Value = "Relative")]
        Relative
    }
}
