/*
 * Builds the plug-in registry from the manifests in the program's bin folder, as the program does.
 * It checks that the settings page extension with Id FontMapping_Settings belongs to the
 * administration UI plug-in and can be instantiated.
 */
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Tests;
using Xunit;

namespace Garletor.Core.PluginFramework.Tests
{
    /// <summary>
    /// The registry as the program builds it: over the manifests the build wrote into bin/Plugins.
    /// </summary>
    public class ProgramRegistryTests
    {
        [Fact]
        public void RegistryOverBinFindsTheSettingsPageThatTheAdministrationUiDeclares()
        {
            IPluginRegistry registry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));

            // Single throws if no extension has this Id or if more than one does, so a missing or
            // duplicated declaration both fail here.
            IExtension page = registry.GetExtensionPoint<FileTypeSettingsPageAttribute>().Extensions
                .Cast<IExtension>().Single(e => e.ExtensionAttribute.Id == "FontMapping_Settings");
            Assert.Equal("Garletor.FileTypeSupport.Framework.AdministrationUI", page.Plugin.Id.ToString());
            Assert.NotNull(page.CreateInstance());
        }
    }
}
