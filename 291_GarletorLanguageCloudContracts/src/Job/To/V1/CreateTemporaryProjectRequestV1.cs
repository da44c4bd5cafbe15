/*
 * Request body that creates a temporary project in the V1 contract, carrying the language pair,
 * name and description, callback URL, auto-accept flag, profile id and termbase ids.
 */
using System.Collections;
using Newtonsoft.Json;
using Garletor.LanguageCloud.Contracts.Job.To.Commons;
using Garletor.LanguageCloud.Contracts.Project;

namespace Garletor.LanguageCloud.Contracts.Job.To.V1
{
    public class CreateTemporaryProjectRequestV1
    {
        [JsonProperty(PropertyName = "type")]
        public ProjectTypeEnum Type { get; set; }

        /// <summary>
        /// The language pair is set on the project here. CreateTemporaryProjectRequestV2 has no
        /// from or to, and FileWordCountDetailsV2 carries them per file instead.
        /// </summary>
        [JsonProperty(PropertyName = "from")]
        public string From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public string To { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "notificationCallbackURL")]
        public string NotificationCallbackURL { get; set; }

        /// <summary>
        /// Because this is a bool, the value is never absent from the object; when unset it holds
        /// false.
        /// </summary>
        [JsonProperty(PropertyName = "autoAccept")]
        public bool AutoAccept { get; set; }

        [JsonProperty(PropertyName = "profileId")]
        public string ProfileId { get; set; }

        [JsonProperty(PropertyName = "termbaseIds")]
        public IList TermbaseIds { get; set; }
    }
}
