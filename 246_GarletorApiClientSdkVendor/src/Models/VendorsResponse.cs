/*
 * Wraps one page of vendors from the list endpoint; Items and TotalCount stay null when the JSON
 * omits them or sends null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;



namespace Garletor.ApiClientSdk.Vendor.Models
{
    public class VendorsResponse
    {
        [JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<Vendor> Items { get; set; }

        [JsonProperty("totalCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? TotalCount { get; set; }


    }



    


}
