/*
 * Checks the plug-in manifest XML generated for this test assembly, and checks that generation
 * fails for an assembly without a plug-in attribute. The first test reads the generation result
 * through TestPluginManifest: its folder, success flag and messages. The second test drives a
 * ManifestGenerator directly and collects its error codes from the Message event.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.Core.PluginFramework.Build;
using Xunit;

namespace Garletor.Core.PluginFramework.Tests
{
    public class ManifestWriterTests
    {
        [Fact]
        public void GenerateManifest_WritesPluginExtensionsAndResourcesFromTheAttributes()
        {
            string pluginsFolder = TestPluginManifest.PluginsFolder;

            // The failure message joins each message's code and text, so a failed generation shows
            // why.
            Assert.True(TestPluginManifest.Succeeded, string.Join("; ", TestPluginManifest.Messages.Select(m => m.ErrorCode + " " + m.Message)));
            XElement plugin = XDocument.Load(Path.Combine(pluginsFolder, "PluginFramework.Tests.plugin.xml")).Root;
            Assert.Equal("PluginFramework.Tests", (string)plugin.Attribute("id"));
            Assert.Equal("TestPlugin_Name", (string)plugin.Attribute("name"));

            // The extension's type attribute holds an assembly-qualified name. Matching the full
            // class name plus a comma keeps a longer type name with the same prefix from matching.
            XElement hello = plugin.Elements("extension").Single(e => ((string)e.Attribute("type")).StartsWith(typeof(HelloGreeter).FullName + ","));
            XElement attribute = hello.Element("extensionAttribute");
            Assert.StartsWith(typeof(GreeterAttribute).FullName + ", PluginFramework.Tests, Version=", (string)attribute.Attribute("type"));
            Assert.Equal(new[] { "hello", "Greeter_Name", "Says hello" }, attribute.Element("constructorArgs").Elements("arg").Select(a => a.Value));
            // Each constructor argument also records its type as an assembly-qualified name; here
            // that is System.String from mscorlib 4.0.0.0.
            Assert.StartsWith("System.String, mscorlib, Version=4.0.0.0", (string)attribute.Element("constructorArgs").Element("arg").Attribute("type"));
            var properties = attribute.Element("properties").Elements("property").ToDictionary(p => (string)p.Attribute("name"), p => p.Value);
            // An enum-valued property is written as its underlying integer, not its member name.
            Assert.Equal(((int)GreetingStyle.Loud).ToString(), properties["Style"]);
            // A Type-valued property is written as the assembly-qualified name of that type.
            Assert.StartsWith(typeof(GreetingTextAttribute).FullName + ", PluginFramework.Tests", properties["Helper"]);
            Assert.Equal("hi", hello.Element("auxiliaryExtensionAttributes").Element("auxiliaryExtensionAttribute").Element("constructorArgs").Element("arg").Value);

            // A resources file is expected beside the manifest, named after the plug-in id.
            Assert.True(File.Exists(Path.Combine(pluginsFolder, "PluginFramework.Tests.plugin.resources")));
        }

        [Fact]
        public void GenerateManifest_FailsWithoutPluginAttribute()
        {
            // The plug-in framework assembly itself carries no plug-in attribute.
            string assembly = Path.Combine(Path.GetDirectoryName(TestPluginManifest.AssemblyPath), "Garletor.Core.PluginFramework.dll");
            var generator = new ManifestGenerator();
            var codes = new System.Collections.Generic.List<string>();
            generator.Message += (sender, e) => codes.Add(e.ErrorCode);

            // Generation returns false, reports PFE001 and leaves no manifest in a Plugins folder
            // beside the assembly.
            Assert.False(generator.GenerateManifest(assembly, Path.GetTempPath(), null));
            Assert.Contains("PFE001", codes);
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(assembly), "Plugins", "Garletor.Core.PluginFramework.plugin.xml")));
        }
    }
}
