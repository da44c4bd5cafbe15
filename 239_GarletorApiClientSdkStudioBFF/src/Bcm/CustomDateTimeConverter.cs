using System.Globalization;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    public class CustomDateTimeConverter : IsoDateTimeConverter
    {
        /// <summary>
        /// Always writes three fractional digits and a literal Z. The time is converted to UTC
        /// first.
        /// </summary>
        public CustomDateTimeConverter()
        {
            //Example 2018-04-12T11:31:56.024Z
            DateTimeFormat = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'";
            DateTimeStyles = DateTimeStyles.AdjustToUniversal;
        }
    }
}
