#pragma warning disable 1591

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    using Newtonsoft.Json;
    
    
    /// <summary>
    /// Service Types response
    /// </summary>
    public class ServiceTypesResponse
    {
        /// <summary>
        /// AccountUserProfile service types
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("items", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Items { get; set; }
        /// <summary>
        /// Total number
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("itemsTotal", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ItemsTotal { get; set; }
    }
}
