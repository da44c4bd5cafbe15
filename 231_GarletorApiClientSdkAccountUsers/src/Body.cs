using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// The account users of a bulk creation job.
    /// </summary>
    public class Body
    {
        [JsonProperty("accountUsers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<AdminAccountuserInput> AccountUsers { get; set; }
    }
}
