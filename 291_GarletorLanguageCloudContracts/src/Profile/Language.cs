/*
 * Describes a language as JSON: its code, locale, short and full names and comments, plus active
 * and right-to-left flags.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Profile
{
   public class Language
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("locale")]
        public string Locale { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("fullName")]
        public string FullName { get; set; }

        [JsonProperty("comments")]
        public string Comments { get; set; }

        /// <summary>
        /// Both flags are non-nullable, so an omitted key reads as false.
        /// </summary>
        [JsonProperty("active")]
        public bool Active { get; set; }

        [JsonProperty("rightToLeft")]
        public bool RightToLeft { get; set; }
    }
}
