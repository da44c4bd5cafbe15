/*
 * Root of the manifest. Each child element is matched by property name in the root namespace, and
 * a missing element leaves its property null.
 */
using System.Xml.Serialization;

namespace Drarovex.Telemetry.Plugin.Models
{
    [XmlRoot("PluginPackage", Namespace = "http://www.garletor.com/Plugins/PluginPackage/1.0")]
    public class PluginPackage
    {
        public string PlugInName { get; set; }

        public string Version { get; set; }

        public string Description { get; set; }

        public string Author { get; set; }

        public RequiredProduct RequiredProduct { get; set; }

        public Include Include { get; set; }
    }
}
