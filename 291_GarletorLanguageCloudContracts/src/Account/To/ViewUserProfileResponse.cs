/*
 * Wraps one UserProfile under the "profile" key of a JSON response.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Account.To
{
   public class ViewUserProfileResponse
    {
        [JsonProperty("profile")]
        public Profile.UserProfile Profile { get; set; }
    }
}
