/*
 * Describes a single comment on a job: the author's profile id and profile type, the text and the
 * time, under camelCase JSON keys.
 */
using System;
using Newtonsoft.Json;
using Garletor.LanguageCloud.Contracts.Profile;

namespace Garletor.LanguageCloud.Contracts.Job
{
    public class JobComment
    {
        [JsonProperty(PropertyName = "profileId")]
        public string ProfileId { get; set; }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "date")]
        public DateTime Date { get; set; }

        [JsonProperty(PropertyName = "profileType")]
        public CommenterType ProfileType { get; set; }
    }
}
