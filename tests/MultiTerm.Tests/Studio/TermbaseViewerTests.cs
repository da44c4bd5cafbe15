using System;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.Tests;
using Xunit;

namespace Garletor.MultiTerm.Tests.Studio
{
    /// <summary>
    /// The termbase viewer (026's) that the provider framework finds in the plug-in manifests for termbase files and
    /// servers, the one 315's manager hands the editor's termbase viewer (172's TermViewerWinFormsUI is another version).
    /// </summary>
    public class TermbaseViewerTests
    {
        [Fact]
        public void One_viewer_of_the_plug_ins_takes_termbase_files_and_servers()
        {
            IPluginRegistry registry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));
            var viewer = registry.GetExtensionPoint<TerminologyProviderViewerWinFormsUIAttribute>().Extensions.Cast<IExtension>()
                .Select(extension => (ITerminologyProviderViewerWinFormsUI)extension.CreateInstance())
                .Single(ui => ui.SupportsTerminologyProviderUri(new Uri("sdltb.file:///C:/Termbases/Printers.sdltb")));
            Assert.Equal("Garletor.MultiTerm.Client.TerminologyProvider", viewer.GetType().Assembly.GetName().Name);
            Assert.True(viewer.SupportsTerminologyProviderUri(new Uri("sdltb.https://server/Printers")));
            Assert.False(viewer.Initialized);
        }
    }
}
