/*
 * Reads a "profiles" array into an untyped IList. The developer-profiles response inherits the
 * same key and shape unchanged.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Account.To
{
   public class ViewUserProfilesResponse
    {
        [JsonProperty("profiles")]
        public IList Profiles { get; set; }
    }

   public class ViewDeveloperProfilesResponse : ViewUserProfilesResponse
    {

    }
}
