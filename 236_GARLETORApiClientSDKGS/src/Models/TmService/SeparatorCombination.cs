/*
 * Holds the group and decimal separator sets of a number format as two strings that are always
 * sent together.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Strings, so one field can list several separator characters.
    /// </summary>
    public class SeparatorCombination
    {
        /// <summary>
        /// Include handling writes this even when it is null, as an explicit JSON null;
        /// DecimalSeparators works the same way.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string GroupSeparators { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string DecimalSeparators { get; set; }
    }
}
