/*
 * Holds three boolean include flags and a plugin name string as plain settable properties with no
 * logic.
 */
namespace Garletor.AppStoreIntegration.Model
{
    public class PluginsRequest
    {
        public bool IncludeDescription { get; set; }

        public bool IncludeIcon { get; set; }

        public bool IncludePluginName { get; set; }

        public string PluginName { get; set; }
    }
}
