/*
 * Groups the request bodies for user-profile, developer-profile, language and translation-system
 * calls, each a flat Newtonsoft JSON contract with no behaviour. The create and update profile
 * requests share one shape: a UserProfile wrapped under the "profile" key.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Linq;
using Garletor.LanguageCloud.Contracts.Account;

namespace Garletor.LanguageCloud.Contracts.Account.To
{
   public class CreateUserProfileOperationRequest
    {
        [JsonProperty("profile")]
        public Profile.UserProfile Profile { get; set; }
    }

   public class DeveloperProfilesRequest
    {
        /// <summary>
        /// Bounds a developer-profile query by two string profile ids and two integer positions.
        /// </summary>
        [JsonProperty("startProfileId")]
        public string StartProfileId { get; set; }

        [JsonProperty("endProfileId")]
        public string EndProfileId { get; set; }

        /// <summary>
        /// From and To are ints, so an omitted key deserializes as 0, not null.
        /// </summary>
        [JsonProperty("from")]
        public int From { get; set; }

        [JsonProperty("to")]
        public int To { get; set; }
    }

   public class GetLanguagesRequest
    {
        [JsonProperty("quality")]
        public string Quality { get; set; }

        /// <summary>
        /// Extra is untyped, so its entries arrive as raw JSON values or JObjects.
        /// </summary>
        [JsonProperty("extra")]
        public IList Extra { get; set; }

        /// <summary>
        /// Unlike DeveloperProfilesRequest, this "from" is a string.
        /// </summary>
        [JsonProperty("from")]
        public string From { get; set; }
    }

   public class TranslationSystemRequest
    {
        /// <summary>
        /// Qualities is an untyped list, so it can carry any JSON values.
        /// </summary>
        [JsonProperty("qualities")]
        public IList Qualities { get; set; }
    }

   public class UpdateUserProfileOperationRequest
    {
        [JsonProperty("profile")]
        public Profile.UserProfile Profile { get; set; }
    }
}
