/*
 * Names a unit and its category as two strings, and both are always written to the JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// A unit together with the category it belongs to.
    /// </summary>
    public class UnitDefinition
    {
        /// <summary>
        /// Include handling sends a null as an explicit JSON null instead of dropping the property.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string Unit { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string CategoryName { get; set; }
    }
}
