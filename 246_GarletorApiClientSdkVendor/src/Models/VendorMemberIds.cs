/*
 * Identifies one entry of a template's member, manager or assignee lists by account user id or
 * group id.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Vendor.Models
{
    public class VendorMemberIds
    {
        /// <summary>
        /// A string's default is null, so both ignore settings drop this value only when it is
        /// null.
        /// </summary>
        [JsonProperty("accountUserID", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string AccountUserID { get; set; }

        [JsonProperty("groupId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GroupId { get; set; }
    }



    


}
