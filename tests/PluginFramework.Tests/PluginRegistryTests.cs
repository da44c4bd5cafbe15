/*
 * Builds plug-in registries over this assembly's generated manifest and checks what they load,
 * leave out and report. CreateRegistry subscribes to the static PluginManager.PluginLoadException
 * event only while a registry is being created. Other tests work on a copied or edited manifest in
 * a fresh temp folder, disable the plug-in through an XmlPluginCache file, reject it with a
 * filter, or set the default registry that ExtensionsFactory reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.Core.PluginFramework.Integration;
using Xunit;

namespace Garletor.Core.PluginFramework.Tests
{
    /// <summary>
    /// The registry over the manifest the build's generator wrote for this test assembly.
    /// </summary>
    public class PluginRegistryTests
    {
        private static IPluginRegistry CreateRegistry(List<PluginLoadExceptionEventArgs> failures = null, IPluginCache cache = null, IPluginFilter filter = null)
        {
            // With no list passed in, the handler ignores the failure through the null-conditional
            // call.
            EventHandler<PluginLoadExceptionEventArgs> handler = (sender, e) => failures?.Add(e);
            PluginManager.PluginLoadException += handler;
            try
            {
                return PluginManager.CreatePluginRegistry(new FileSystemPluginLocator(TestPluginManifest.PluginsFolder), null, null,
                    new DefaultPluginTypeLoader(), cache, filter);
            }
            finally
            {
                // Removed in finally so the handler does not stay on the static event, even if
                // creation throws.
                PluginManager.PluginLoadException -= handler;
            }
        }

        [Fact]
        public void Registry_CreatesTheExtensionDeclaredInTheManifest()
        {
            IPluginRegistry registry = CreateRegistry();

            IExtension extension = registry.GetExtensionPoint<GreeterAttribute>().Extensions.Single();
            var attribute = (GreeterAttribute)extension.ExtensionAttribute;
            Assert.Equal("hello", attribute.Id);
            // The manifest stores "Greeter_Name" for this argument, yet the attribute's Name comes
            // back as "Hello greeter".
            Assert.Equal("Hello greeter", attribute.Name);
            Assert.Equal(GreetingStyle.Loud, attribute.Style);
            Assert.Equal(typeof(GreetingTextAttribute), attribute.Helper);
            Assert.Equal("hi", extension.GetAuxiliaryExtensionAttributes<GreetingTextAttribute>().Single().Text);
            var greeter = (HelloGreeter)extension.CreateInstance();
            Assert.Equal("hello", greeter.Greet());
            // The created instance is expected to hold the very extension that created it.
            Assert.Same(extension, greeter.Extension);
            Assert.Equal("Test plug-in", extension.Plugin.Name);
            Assert.Equal(new PluginId("PluginFramework.Tests"), extension.Plugin.Id);
        }

        [Fact]
        public void Registry_LeavesOutAndReportsAnExtensionThatFailsValidation()
        {
            var failures = new List<PluginLoadExceptionEventArgs>();

            IPluginRegistry registry = CreateRegistry(failures);

            // BrokenGreeter must be absent from the extension point. Exactly one failure is
            // reported, naming this plug-in and carrying the code PFV003.
            Assert.DoesNotContain(registry.GetExtensionPoint<GreeterAttribute>().Extensions, e => e.ExtensionType == typeof(BrokenGreeter));
            PluginLoadExceptionEventArgs failure = Assert.Single(failures);
            Assert.Equal("PluginFramework.Tests", failure.PluginDescriptor.Name);
            Assert.Contains("PFV003", failure.Exception.Message);
        }

        [Fact]
        public void Registry_ReportsAnExtensionWhoseTypeCannotBeLoadedAndLoadsTheOthers()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            XDocument manifest = XDocument.Load(Path.Combine(TestPluginManifest.PluginsFolder, "PluginFramework.Tests.plugin.xml"));
            // Copies the first extension and points its type at an assembly that does not exist.
            // The edited manifest goes to a new folder, so the generated one stays as it is.
            XElement missing = new XElement(manifest.Root.Elements("extension").First());
            missing.SetAttributeValue("type", "Gone.Greeter, Gone.Plugin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null");
            manifest.Root.Add(missing);
            manifest.Save(Path.Combine(folder, "PluginFramework.Tests.plugin.xml"));
            var failures = new List<PluginLoadExceptionEventArgs>();
            EventHandler<PluginLoadExceptionEventArgs> handler = (sender, e) => failures.Add(e);
            PluginManager.PluginLoadException += handler;
            IPluginRegistry registry;
            try
            {
                registry = PluginManager.CreatePluginRegistry(new FileSystemPluginLocator(folder));
            }
            finally
            {
                PluginManager.PluginLoadException -= handler;
            }

            // The unloadable copy is dropped with a FileNotFoundException reported, and
            // HelloGreeter still loads.
            Assert.Equal(typeof(HelloGreeter), registry.GetExtensionPoint<GreeterAttribute>().Extensions.Single().ExtensionType);
            Assert.Contains(failures, f => f.Exception is FileNotFoundException);
        }

        [Fact]
        public void Registry_KeepsTheExtensionsOfADisabledPluginOutOfItsExtensionPoints()
        {
            string cacheFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "plugincache.xml");
            var id = new PluginId("PluginFramework.Tests");
            // One cache instance writes the disabled state to the file; the registry reads it
            // through a second instance.
            new XmlPluginCache(cacheFile).SetPluginEnabled(id, false);

            IPluginRegistry registry = CreateRegistry(cache: new XmlPluginCache(cacheFile));

            IPlugin plugin = registry.Plugins.Single();
            Assert.False(plugin.Enabled);
            // A disabled plug-in still lists its extensions, but none of them reach the extension
            // point.
            Assert.NotEmpty(plugin.Extensions);
            Assert.Empty(registry.GetExtensionPoint<GreeterAttribute>().Extensions);
            // SetEnabled(true) is expected to return false, while the cache file afterwards
            // reports the plug-in as enabled.
            Assert.False(plugin.SetEnabled(true));
            Assert.True(new XmlPluginCache(cacheFile).IsPluginEnabled(id));
        }

        [Fact]
        public void Registry_LoadsNothingOfAPluginTheFilterRejects()
        {
            // The filter rejects this plug-in by name, so neither the plug-in nor its extensions
            // appear.
            IPluginRegistry registry = CreateRegistry(filter: new RejectingFilter());

            Assert.Empty(registry.Plugins);
            Assert.Empty(registry.GetExtensionPoint<GreeterAttribute>().Extensions);
        }

        [Fact]
        public void ValidatingSystemPluginLocator_SetsApartAManifestThatIsNoPluginManifest()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(TestPluginManifest.PluginsFolder, "PluginFramework.Tests.plugin.xml"), Path.Combine(folder, "PluginFramework.Tests.plugin.xml"));
            // Its root is <settings>, not a plug-in manifest. The validating locator is expected
            // to set it apart and pass on only the valid one.
            File.WriteAllText(Path.Combine(folder, "Broken.plugin.xml"), "<settings/>");

            var locator = new ValidatingSystemPluginLocator(new FileSystemPluginLocator(folder));

            Assert.Equal("Broken", locator.InvalidDescriptors.Single().Name);
            Assert.Equal("PluginFramework.Tests", locator.GetPluginDescriptors().Single().Name);
        }

        [Fact]
        public void ExtensionsFactory_BuildsThroughTheExtensionBuilderOfTheAttributeType()
        {
            // ExtensionsFactory reads the static default registry, which is reset in finally so
            // later tests do not see this one.
            PluginManager.DefaultPluginRegistry = CreateRegistry();
            try
            {
                var built = ExtensionsFactory.Create<GreeterAttribute, string>();
                // The result differs from Greet's "hello", so the value comes from the builder
                // belonging to GreeterAttribute, not from the greeter alone.
                Assert.Equal(new[] { "HELLO!" }, built);

                // The factory remembers what it built from which extension.
                ExtensionStoreItem item = ExtensionsRepository.Instance.FirstOrDefault(built[0]);
                Assert.Equal(typeof(GreeterAttribute), item.AttributeType);
                Assert.Equal("hello", item.Extension.ExtensionAttribute.Id);
                // Looking up the stored default instance returns the same item, and an unrelated
                // object finds nothing.
                Assert.Same(item, ExtensionsRepository.Instance.FirstOrDefault(item.DefaultInstance));
                Assert.IsType<HelloGreeter>(item.DefaultInstance);
                Assert.Null(ExtensionsRepository.Instance.FirstOrDefault(new object()));
            }
            finally
            {
                PluginManager.DefaultPluginRegistry = null;
            }
        }

        /// <summary>
        /// Rejects only this test plug-in by name and lets every extension through.
        /// </summary>
        private class RejectingFilter : IPluginFilter
        {
            public bool ShouldLoadPlugin(string pluginName)
            {
                return pluginName != "PluginFramework.Tests";
            }

            public bool ShouldLoadExtension(IPlugin plugin, string extensionId)
            {
                return true;
            }
        }
    }
}
