/*
 * Builds a plugin registry over bin's manifests, as the program does, and checks which plugin
 * supplies each of three views and that the administrator view can be created. It also checks that
 * three platform plugins and their extensions carry looked-up names and icons their plugins can
 * load.
 */
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.Tests;
using Xunit;

namespace Garletor.MultiTerm.Tests.Desktop
{
    /// <summary>
    /// The terminology program's views as the program finds them: in the registry over the manifests the build wrote
    /// into bin/Plugins.
    /// </summary>
    public class ProgramViewsTests
    {
        [Fact]
        public void TheRegistryOverBinHasTheEditorCatalogueAndAdministratorViewsAndMakesTheAdministratorView()
        {
            // DefaultPluginLocator over Programs.Bin reads the plugin manifests the build placed
            // in bin.
            IPluginRegistry registry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));

            // ToDictionary throws on two views with the same Id, so a duplicated view id also
            // fails the test.
            var views = registry.GetExtensionPoint<ViewAttribute>().Extensions.Cast<IExtension>()
                .ToDictionary(e => e.ExtensionAttribute.Id);
            Assert.Equal("Garletor.MultiTerm.Studio.Editor", views["MultiTerm.Studio.EditorView"].Plugin.Id.ToString());
            Assert.Equal("Garletor.MultiTerm.Studio.Catalogue", views["MultiTerm.Studio.CatalogueView"].Plugin.Id.ToString());
            Assert.Equal("Garletor.MultiTerm.Studio.Administrator", views["MultiTerm.Studio.AdministratorView"].Plugin.Id.ToString());
            // CreateInstance builds the extension's type, and the result must implement IView.
            Assert.IsAssignableFrom<IView>(views["MultiTerm.Studio.AdministratorView"].CreateInstance());
        }

        [Fact]
        public void TheRegistryGivesThePlatformPluginsAndTheirExtensionsTheirLabelsAndIcons()
        {
            IPluginRegistry registry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));

            var plugins = registry.Plugins.Where(plugin => new[] { "Garletor.MultiTerm.Desktop.Platform",
                "Garletor.MultiTerm.Desktop.Platform.Common", "Garletor.MultiTerm.Studio.Editor" }.Contains(plugin.Id.ToString())).ToList();
            // A count of 3 means each of the three ids was found once.
            Assert.Equal(3, plugins.Count);
            // A plugin whose Name is still "Plugin_Name" did not get a text for that key.
            Assert.All(plugins, plugin => Assert.NotEqual("Plugin_Name", plugin.Name));
            foreach (IExtension extension in plugins.SelectMany(plugin => plugin.Extensions))
            {
                // The attribute as its type declares it names the keys; the registry's holds their texts.
                var declared = extension.ExtensionType.GetCustomAttributes(extension.ExtensionAttribute.GetType(), false)
                    .Cast<ExtensionAttribute>().First(attribute => attribute.Id == extension.ExtensionAttribute.Id);
                // Only extensions whose declared attribute has a Name are checked; the registry's
                // Name must differ from that declared key.
                if (!string.IsNullOrEmpty(declared.Name))
                {
                    Assert.NotEqual(declared.Name, extension.ExtensionAttribute.Name);
                }
                if (extension.ExtensionAttribute.Icon != null)
                {
                    // The icon name on the registry's attribute must resolve to an Icon among its
                    // own plugin's resources.
                    Assert.NotNull(extension.Plugin.GetPluginResource<System.Drawing.Icon>(extension.ExtensionAttribute.Icon));
                }
            }
        }
    }
}
