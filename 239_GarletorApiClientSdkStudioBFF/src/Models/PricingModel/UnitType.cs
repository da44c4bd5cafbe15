/*
 * Lists the units a price is counted in, with text equal to their names; Words is 0 and so the
 * default.
 */
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.PricingModel
{
    public enum UnitType
    {
        [EnumMember(Value = "Words")]
        Words,
        [EnumMember(Value ="Characters")]
        Characters,
        [EnumMember(Value = "UserInput")]
        UserInput,
        [EnumMember(Value = "Custom")]
        Custom
    }
}
