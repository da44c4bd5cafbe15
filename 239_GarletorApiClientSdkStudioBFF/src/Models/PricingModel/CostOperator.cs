/*
 * Lists comparison operators with text equal to their names. Less is 0, so an unset operator means
 * Less.
 */
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.PricingModel
{
    public enum CostOperator
    {
        [EnumMember(Value = "Less")]
        Less,
        [EnumMember(Value = "LessOrEqual")]
        LessOrEqual,
        [EnumMember(Value = "Greater")]
        Greater,
        [EnumMember(Value = "GreaterOrEqual")]
        GreaterOrEqual
    }
}
