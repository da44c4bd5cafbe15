using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Client.TerminologyProvider.Search;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.Tests;
using Moq;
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

        /// <summary>
        /// A lookup in the default (sequential) order keeps where its hits end, so looking up the next hits goes on
        /// from the last term found.
        /// </summary>
        [Fact]
        public void LookingUpTheNextHitsGoesOnFromTheLastTermFound()
        {
            var english = Mock.Of<ILanguage>(language => language.Name == "English");
            var termbase = new Mock<IMultiTermTerminologyProvider>();
            termbase.Setup(t => t.Name).Returns("Printers");
            termbase.Setup(t => t.Search("print", english, null, 10, 0, SearchMode.Normal, true, false))
                .Returns(new List<SearchResult> { new SearchResult { Id = 3, Text = "printer", Score = 100 } });
            termbase.Setup(t => t.SearchNext("print", english, null, 10, "printer", 3, SearchMode.Normal, true, false))
                .Returns(new List<SearchResult> { new SearchResult { Id = 4, Text = "printers", Score = 100 } });
            var lookup = new TermLookup { SearchDepth = 10, TermbaseContextList = new List<TermbaseContext> { new TermbaseContext { Termbase = termbase.Object, SourceIndex = english } } };

            Assert.Equal("printer", Assert.Single(lookup.Lookup("print")).Text);
            Assert.Equal("printers", Assert.Single(lookup.LookupNext()).Text);
        }

        /// <summary>
        /// A second lookup on the same instance, also after looking up the next hits, searches its own text, not the
        /// first lookup's.
        /// </summary>
        [Fact]
        public void ASecondLookupSearchesItsOwnText()
        {
            var english = Mock.Of<ILanguage>(language => language.Name == "English");
            var termbase = new Mock<IMultiTermTerminologyProvider>();
            termbase.Setup(t => t.Name).Returns("Printers");
            termbase.Setup(t => t.Search("print", english, null, 10, 0, SearchMode.Normal, true, false))
                .Returns(new List<SearchResult> { new SearchResult { Id = 3, Text = "printer", Score = 100 } });
            termbase.Setup(t => t.SearchNext("print", english, null, 10, "printer", 3, SearchMode.Normal, true, false))
                .Returns(new List<SearchResult> { new SearchResult { Id = 4, Text = "printers", Score = 100 } });
            termbase.Setup(t => t.Search("scan", english, null, 10, 0, SearchMode.Normal, true, false))
                .Returns(new List<SearchResult> { new SearchResult { Id = 7, Text = "scanner", Score = 100 } });
            var lookup = new TermLookup { SearchDepth = 10, TermbaseContextList = new List<TermbaseContext> { new TermbaseContext { Termbase = termbase.Object, SourceIndex = english } } };

            Assert.Equal("printer", Assert.Single(lookup.Lookup("print")).Text);
            Assert.Equal("printers", Assert.Single(lookup.LookupNext()).Text);
            Assert.Equal("scanner", Assert.Single(lookup.Lookup("scan")).Text);
        }
    }
}
