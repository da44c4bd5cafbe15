using Newtonsoft.Json;

namespace Garletor.BestMatchService.Contracts.Subscription
{
    /// <summary>
    /// The subscription of an account: the package it is on and whether it is a trial.
    /// </summary>
    public class Subscription
    {
        [JsonProperty("accountId")]
        public string AccountId { get; set; }

        [JsonProperty("packageTemplate")]
        public PackageTemplateContract PackageTemplate { get; set; }

        [JsonProperty("sandbox")]
        public bool Sandbox { get; set; }

        [JsonProperty("wasTrial")]
        public bool WasTrial { get; set; }
    }
}
