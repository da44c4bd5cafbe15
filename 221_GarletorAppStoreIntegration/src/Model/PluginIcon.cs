/*
 * Holds a plugin's icon URL and defaults to an icon embedded in the plugin assembly.
 */
using Newtonsoft.Json;

namespace Garletor.AppStoreIntegration.Model
{
    public class PluginIcon
    {
        public PluginIcon()
        {
            // Json.NET uses this constructor, so an entry without "MediaURL" keeps this built-in
            // icon.
            MediaUrl = @"pack://application:,,,/Garletor.AppStoreIntegrationPlugin;component/Resources/plugin.ico";
        }

        public PluginIcon(string url)
        {
            MediaUrl = url;
        }

        [JsonProperty("MediaURL")]
        public string MediaUrl { get; set; }
    }
}
