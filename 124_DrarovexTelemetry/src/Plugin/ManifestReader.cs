/*
 * Locates and parses the plugin package manifest. GetManifestFullPath points at a fixed file name
 * in the folder of the assembly running this code. GetPluginPackage reads that file as UTF-8 and
 * deserializes it into PluginPackage.
 */
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using Drarovex.Telemetry.Plugin.Models;

namespace Drarovex.Telemetry.Plugin
{
    public class ManifestReader
    {
        public string GetManifestFullPath()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var directoryName = Path.GetDirectoryName(assembly.Location);
            return Path.Combine(directoryName, "pluginpackage.manifest.xml");
        }

        public PluginPackage GetPluginPackage(string filePath)
        {
            var ns = new XmlSerializerNamespaces();
            ns.Add("", "http://www.garletor.com/Plugins/PluginPackage/1.0");
            var serializer = new XmlSerializer(typeof(PluginPackage));

            PluginPackage result;

            using (var reader = new StreamReader(filePath, Encoding.UTF8))
            {
                var textReader = new StringReader(reader.ReadToEnd());
                // The root element must be PluginPackage in the namespace set on that class,
                // otherwise Deserialize throws.
                result = (PluginPackage)serializer.Deserialize(textReader);
                textReader.Close();
            }

            return result;
        }
    }
}
