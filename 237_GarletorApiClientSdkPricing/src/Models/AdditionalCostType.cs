/*
 * Lists the ways an additional cost can be charged. Each member carries an EnumMember text equal
 * to its own name, and its numeric value is fixed from 0 to 4.
 */
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// How an additional cost is charged.
    /// </summary>
    public enum AdditionalCostType
    {
        [EnumMember(Value = "Volume")]
        Volume = 0,

        [EnumMember(Value = "PerTargetLanguage")]
        PerTargetLanguage = 1,

        [EnumMember(Value = "PerFile")]
        PerFile = 2,

        [EnumMember(Value = "Hourly")]
        Hourly = 3,

        /// <summary>
        /// Percentage is the only member whose name speaks of a ratio rather than a count of units.
        /// </summary>
        [EnumMember(Value = "Percentage")]
        Percentage = 4,
    }
}
