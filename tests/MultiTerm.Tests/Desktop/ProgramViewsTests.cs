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
            IPluginRegistry registry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));

            var views = registry.GetExtensionPoint<ViewAttribute>().Extensions.Cast<IExtension>()
                .ToDictionary(e => e.ExtensionAttribute.Id);
            Assert.Equal("Garletor.MultiTerm.Studio.Editor", views["MultiTerm.Studio.EditorView"].Plugin.Id.ToString());
            Assert.Equal("Garletor.MultiTerm.Studio.Catalogue", views["MultiTerm.Studio.CatalogueView"].Plugin.Id.ToString());
            Assert.Equal("Garletor.MultiTerm.Studio.Administrator", views["MultiTerm.Studio.AdministratorView"].Plugin.Id.ToString());
            Assert.IsAssignableFrom<IView>(views["MultiTerm.Studio.AdministratorView"].CreateInstance());
        }
    }
}
