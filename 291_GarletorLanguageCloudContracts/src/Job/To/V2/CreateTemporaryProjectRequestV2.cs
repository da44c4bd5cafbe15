/*
 * V2 body for creating a temporary project. It has the V1 fields except from, to and termbaseIds,
 * and FileWordCountDetailsV2 carries from and to per file instead.
 */
using Newtonsoft.Json;
using Garletor.LanguageCloud.Contracts.Project;

namespace Garletor.LanguageCloud.Contracts.Job.To.V2
{
    public class CreateTemporaryProjectRequestV2
    {
        [JsonProperty(PropertyName = "type")]
        public ProjectTypeEnum Type { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "notificationCallbackURL")]
        public string NotificationCallbackURL { get; set; }

        /// <summary>
        /// Because this is a bool, it holds false when unset.
        /// </summary>
        [JsonProperty(PropertyName = "autoAccept")]
        public bool AutoAccept { get; set; }

        [JsonProperty(PropertyName = "profileId")]
        public string ProfileId { get; set; }
    }
}
