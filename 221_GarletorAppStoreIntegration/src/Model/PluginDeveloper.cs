/*
 * Maps the store's developer JSON to a name that also serves as display text.
 */
using Newtonsoft.Json;

namespace Garletor.AppStoreIntegration.Model
{
    public class PluginDeveloper
    {
        [JsonProperty("developerName")]
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
