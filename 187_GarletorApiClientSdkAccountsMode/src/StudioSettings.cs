/*
 * Studio options nested in AccountUISettings; the single flag reads false when absent or null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public class StudioSettings
    {
        [JsonProperty("allowTaskRevert", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool AllowTaskRevert { get; set; }
    }
}
