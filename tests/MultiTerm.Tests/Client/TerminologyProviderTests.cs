using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Garletor.Core.PluginFramework;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.Tests;
using Xunit;

namespace Garletor.MultiTerm.Tests.Client
{
    /// <summary>
    /// The terminology provider over termbases (026) as the provider framework (313) finds it: a factory extension in
    /// the plug-in manifests the build wrote into bin/Plugins.
    /// </summary>
    public class TerminologyProviderTests
    {
        [Fact]
        public void ThePluginsFactoryTakesTermbaseFilesAndReportsTheMissingEngineWhenMakingTheirProvider()
        {
            IPluginRegistry registry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));
            IExtension extension = registry.GetExtensionPoint<TerminologyProviderFactoryAttribute>().Extensions.Cast<IExtension>()
                .Single(e => e.Plugin.Id.ToString() == "Garletor.MultiTerm.Client.TerminologyProvider");
            var factory = (ITerminologyProviderFactory)extension.CreateInstance();
            // Its user interface, which browses for a termbase file, is an extension of the plug-in too.
            Assert.Contains(registry.GetExtensionPoint<TerminologyProviderWinFormsUIAttribute>().Extensions.Cast<IExtension>(),
                e => e.Plugin.Id.ToString() == "Garletor.MultiTerm.Client.TerminologyProvider");
            string path = Path.Combine(Path.GetTempPath(), "Glossary.sdltb");
            var uri = new Uri("sdltb.file://" + path);

            Assert.True(factory.SupportsTerminologyProviderUri(uri));
            Assert.False(factory.SupportsTerminologyProviderUri(new Uri("file://" + path)));
            var error = Assert.Throws<COMException>(() => factory.CreateTerminologyProvider(uri));
            Assert.Equal(unchecked((int)0x80040154), error.ErrorCode);
        }
    }
}
