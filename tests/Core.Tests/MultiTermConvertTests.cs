/*
 * Tests the MultiTerm conversion helpers. It covers language codes mapped to display names and
 * codepages, and the entry builder that writes a concept with fields and terms as XML. It also
 * covers the plugin manager that finds plugin types in a folder by interface name. TestPlugin
 * gives the manager a concrete IPlugin to find in the test assembly's own folder.
 */
using System;
using System.Linq;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using Garletor.MultiTerm.Convert.Plugins;
using Garletor.MultiTerm.Convert.Utility;
using Xunit;
using EntryBuilder = Garletor.MultiTerm.Convert.Builders.Entry.Builder;

namespace Garletor.Core.Tests
{
    public class MultiTermConvertTests
    {
        [Fact]
        public void LanguageCodesGetTheCodepageOfTheirCultureOrOfTheirNeutralLanguage()
        {
            Assert.Contains(LanguageHelper.Languages, l => l.IsoCode == "DE-DE" && l.DisplayName == "German (Germany)");
            // RU-XX has no culture of its own, so its codepage comes from the neutral RU, giving
            // 1251 as for RU-RU; a code with no match at all throws KeyNotFoundException.
            Assert.Equal(1251, LanguageHelper.EncodingFromIso("RU-RU").CodePage);
            Assert.Equal(1251, LanguageHelper.EncodingFromIso("RU-XX").CodePage);
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => LanguageHelper.EncodingFromIso("QQ"));
        }

        [Fact]
        public void EntriesKeepTextAndCrossReferencesAndDropLanguagesWithoutTerms()
        {
            var indexes = new Indexes();
            indexes.Add("English", "en-us");
            indexes.Add("German", "de-de");
            indexes[0].Terms.Add("house");
            var builder = new EntryBuilder { Indexes = indexes, ConceptId = 7 };
            // The value mixes a b element, which the builder drops along with its text, and an
            // xref element, which it keeps.
            var note = new DescriptiveField("Note") { Value = "see <b>bold</b><xref>home</xref>" };
            builder.Fields.Add(note);

            var entry = builder.Content.DocumentElement;
            Assert.Equal("7", entry.SelectSingleNode("concept").InnerText);
            Assert.Equal("see <xref>home</xref>", entry.SelectSingleNode("descripGrp/descrip[@type='Note']").InnerXml);
            // Language codes are written upper-cased.
            Assert.Equal("EN-US", entry.SelectSingleNode("languageGrp/language/@lang").Value);
            Assert.Equal("house", entry.SelectSingleNode("languageGrp/termGrp/term").InnerText);
            // German has no terms, so only the English language group is written.
            Assert.Single(entry.SelectNodes("languageGrp").Cast<object>());
        }

        [Fact]
        public void PluginsAreTheConcreteTypesOfTheFolderThatImplementTheFilterAndTheAskedInterface()
        {
            // The folder is the test run's base directory, so this assembly's TestPlugin is a
            // candidate, and the filter keeps types implementing IPlugin.
            var manager = new PluginManager { PluginsFolder = AppDomain.CurrentDomain.BaseDirectory, FilterInterfaceNames = new[] { typeof(IPlugin).FullName } };
            Assert.Contains(manager[typeof(IPlugin).FullName].Cast<IPlugin>(), p => p is TestPlugin);
            // Asking for an interface that TestPlugin does not implement yields nothing.
            Assert.Empty(manager[typeof(IOtherToMtiX).FullName].Cast<IPlugin>());
        }

        /// <summary>
        /// Does nothing; it only needs to be a public concrete type implementing IPlugin to be
        /// found.
        /// </summary>
        public class TestPlugin : IPlugin
        {
            public string Name => "test";
            public string Description => "test";
            public Guid UniqueId => Guid.Empty;
            public void Init() { }
            public void Dispose() { }
            public void Save(DataHelper dataHelper) { }
            public void Load(DataHelper dataHelper) { }
            public void Cancel(bool performCancel) { }
            public void Rollback() { }
        }
    }
}
