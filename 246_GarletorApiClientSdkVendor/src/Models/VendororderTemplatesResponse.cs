/*
 * Wraps one page of vendor order templates: Items holds the returned templates and TotalCount,
 * when present, the count the server reports.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;



namespace Garletor.ApiClientSdk.Vendor.Models
{
    public class VendorOrderTemplatesResponse
    {
        [JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<VendorOrderTemplate> Items { get; set; }

        [JsonProperty("totalCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? TotalCount { get; set; }


    }



    


}
