/*
 * Wraps a single Common.State under the "state" key of a JSON response.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Account.To
{
   public class StateResponse
    {
        [JsonProperty("state")]
        public Common.State State { get; set; }
    }
}
