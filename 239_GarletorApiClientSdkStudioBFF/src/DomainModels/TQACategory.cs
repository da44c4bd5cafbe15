/*
 * Models a quality assessment category that can nest further categories of its own type, forming a
 * tree read from JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.StudioBackendForFrontend.Models.DomainModels
{
    /// <summary>
    /// An error category of a translation quality assessment profile.
    /// </summary>
    public class TQACategory
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Id { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// SubCategories holds more TQACategory objects, so code that walks the tree must recurse.
        /// A leaf may carry a null list when the field is absent, or an empty one.
        /// </summary>
        [JsonProperty("subCategories", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<TQACategory> SubCategories { get; set; }
    }
}
