using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.BcmStatistics
{
    /// <summary>
    /// Confirmation statistics uploaded with a BCM document: the totals and one entry for each confirmation level, origin and band.
    /// </summary>
    public class BcmStatistics
    {
        [JsonProperty("total", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public CountData Total { get; set; }

        [JsonProperty("details", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<Details> Details { get; set; }
    }
}
