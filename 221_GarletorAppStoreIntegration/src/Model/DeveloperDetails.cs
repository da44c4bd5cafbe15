/*
 * Developer data read from JSON; the name setter stores display text rather than the raw name.
 */
using Newtonsoft.Json;

namespace Garletor.AppStoreIntegration.Model
{
    public class DeveloperDetails
    {
        private string _developerName;

        public DeveloperDetails()
        {
        }

        public DeveloperDetails(string name)
        {
            DeveloperName = name;
        }

        [JsonProperty("developerDescription")]
        public string DeveloperDescription { get; set; }

        [JsonProperty("developerName")]
        public string DeveloperName
        {
            get => _developerName;
            // Blank or null becomes the N/A resource, and "Tools" becomes the by-resource, a
            // space, then Tools; assigning the getter's value back adds the prefix again.
            set => _developerName = string.IsNullOrEmpty(value)
                ? PluginResources.N_A
                : $"{PluginResources.by} {value}";
        }

        [JsonProperty("developerUrl")]
        public string DeveloperUrl { get; set; }
    }
}
