/*
 * Describes a quality-assessment profile as JSON for the Newtonsoft serializer. Every property is
 * optional on read, and null reference values are skipped both on read and on write, so a partial
 * payload leaves unset members at their defaults.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.StudioBackendForFrontend.Models.DomainModels;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class TQAProfileModel
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        /// This is kept as the raw string from the JSON; no date parsing or format check happens
        /// here.
        /// </summary>
        [JsonProperty("createdAt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedAt { get; set; }

        /// <summary>
        /// As a plain bool this is written even when false, and it reads as false when the JSON has
        /// no "system" key, so callers cannot tell an absent flag from false.
        /// </summary>
        [JsonProperty("system", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool System { get; set; }

        [JsonProperty("owner", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TQAOwner Owner { get; set; }

        /// <summary>
        /// The four collections stay null, not empty, when their keys are missing, so code that
        /// iterates them must check for null first.
        /// </summary>
        [JsonProperty("categories", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TQACategory> Categories { get; set; }

        [JsonProperty("severities", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TQASeverity> Severities { get; set; }

        [JsonProperty("scores", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TQAScore> Scores { get; set; }

        [JsonProperty("documentTypes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> DocumentTypes { get; set; }

        [JsonProperty("passFailThreshold", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TQAPassFailThreshold PassFailThreshold { get; set; }
    }
}
