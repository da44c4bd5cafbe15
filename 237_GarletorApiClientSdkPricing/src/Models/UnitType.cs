using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Unit in which volume is counted.
    /// </summary>
    public enum UnitType
    {
        /// <summary>
        /// Explicit values keep the numeric form stable.
        /// </summary>
        [EnumMember(Value = "Words")]
        Words = 0,

        [EnumMember(Value = "Characters")]
        Characters = 1,
    }
}
