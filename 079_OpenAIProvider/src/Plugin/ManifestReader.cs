/*
 * Locates and deserializes the plugin package manifest stored beside the executing assembly.
 */
namespace OpenAI.Provider.Plugin
{
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Xml.Serialization;
    using OpenAI.Provider.Plugin.Models;

    public class ManifestReader
    {
        public string GetManifestFullPath()
        {
            var assembly = Assembly.GetExecutingAssembly();
            // Assembly.Location gives the DLL's full path, and the manifest is looked for in that
            // same folder.
            string pluginFolderLocation = Path.GetDirectoryName(assembly.Location);
            string pluginPackageManifestPath = Path.Combine(pluginFolderLocation, "pluginpackage.manifest.xml");
            return pluginPackageManifestPath;
        }

        public PluginPackage GetPluginPackage(string filePath)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "http://www.garletor.com/Plugins/PluginPackage/1.0");
            var ser = new XmlSerializer(typeof(PluginPackage));
            PluginPackage package;
            using (var reader = new StreamReader(filePath, Encoding.UTF8))
            {
                // The whole file is read into memory as UTF-8 and then deserialized from a string;
                // a missing file or invalid XML throws.
                var stringReader = new StringReader(reader.ReadToEnd());
                package = (PluginPackage)ser.Deserialize(stringReader);
                stringReader.Close();
            }

            return package;
        }
    }
}
