/*
 * Wraps a single Language under the "language" key. The alias makes Profile refer to the
 * Contracts.Profile namespace here.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;
using Profile = Garletor.LanguageCloud.Contracts.Profile;

namespace Garletor.LanguageCloud.Contracts.Account.To
{
   public class LanguageResponse
    {
        [JsonProperty("language")]
        public Profile.Language Language { get; set; }
    }
}
