/*
 * Checks that file-type settings objects write to settings bundles and read back from them without
 * loss. The tests cover XML and JSON serialization of a bundle, inheritance from a parent bundle
 * to a child, font-mapping lookups and quick-insert lists. Each test saves under the group id
 * "Cfg" and fills a fresh object from the same id, so both sides must use the same group id.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Builds a non-default configuration with two match rules: one is a tag pair with start
        /// and end patterns, formatting flags and a segmentation hint, and the other sets only a
        /// start pattern and flags, leaving its tag type unset.
        /// </summary>
        static EmbeddedContentRegexSettings ChangedSettings() => new EmbeddedContentRegexSettings
        {
            Enabled = true,
            FilterByStructureInfo = false,
            StructureInfos = new List<string> { "garletor:field", "garletor:cell" },
            MatchRules = new List<MatchRule>
            {
                new MatchRule { TagType = MatchRule.TagTypeOption.TagPair, StartTagRegexValue = "<b>", EndTagRegexValue = "</b>", ContentTranslatable = false, SegmentationHint = SegmentationHint.IncludeWithText },
                new MatchRule { StartTagRegexValue = @"\{\d+\}", CanHide = true, IsWordStop = true, TextEquivalent = "x" }
            }
        };

        /// <summary>
        /// The writer's using block must end before the text is read, because disposing the
        /// XmlWriter flushes its buffered output into the StringWriter; reading any earlier could
        /// see truncated XML.
        /// </summary>
        static ISettingsBundle XmlRoundTrip(ISettingsBundle bundle)
        {
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text))
            {
                SettingsUtil.SerializeSettingsBundle(writer, bundle);
            }
            using (var reader = XmlReader.Create(new StringReader(text.ToString())))
            {
                return SettingsUtil.DeserializeSettingsBundle(reader, null);
            }
        }

        [Fact]
        public void FileTypeSettingsSurviveAnXmlAndAJsonRoundTripOfTheirBundle()
        {
            var settings = ChangedSettings();
            var bundle = SettingsUtil.CreateSettingsBundle();
            settings.SaveToSettingsBundle(bundle, "Cfg");
            var read = new EmbeddedContentRegexSettings();
            read.PopulateFromSettingsBundle(XmlRoundTrip(bundle), "Cfg");
            // The cast to object selects the Equals(object) overload rather than any typed Equals
            // the class may declare.
            Assert.True(settings.Equals((object)read));

            var json = SettingsUtil.CreateJsonSettingsBundle();
            settings.SaveToSettingsBundle(json, "Cfg");
            read = new EmbeddedContentRegexSettings();
            // The JSON bundle is serialized to text and parsed back into a new bundle before being
            // read, so the comparison covers both directions.
            read.PopulateFromSettingsBundle(SettingsUtil.DeserializeJsonSettingsBundle(SettingsUtil.SerializeJsonSettingsBundle(json)), "Cfg");
            Assert.True(settings.Equals((object)read));
        }

        [Fact]
        public void OnlyValuesThatDifferFromTheDefaultsAreStoredAndAChildBundleInheritsItsParent()
        {
            var parent = SettingsUtil.CreateSettingsBundle();
            new EmbeddedContentRegexSettings().SaveToSettingsBundle(parent, "Cfg");
            // Saving an unchanged instance stores no values, so the bundle stays empty; only
            // values that differ from the defaults are written.
            Assert.True(parent.IsEmpty);

            ChangedSettings().SaveToSettingsBundle(parent, "Cfg");
            // The child has no values of its own, so reading it returns the parent's values,
            // including both match rules.
            var child = SettingsUtil.CreateSettingsBundle(parent);
            var inherited = new EmbeddedContentRegexSettings();
            inherited.PopulateFromSettingsBundle(child, "Cfg");
            Assert.True(inherited.Enabled);
            Assert.Equal(2, inherited.MatchRules.Count);

            // Overriding one setting in the child changes only that value; MatchRules are still
            // inherited from the parent, as the next assertion checks.
            child.GetSettingsGroup("Cfg").GetSetting<bool>("Enabled").Value = false;
            var own = new EmbeddedContentRegexSettings();
            own.PopulateFromSettingsBundle(child, "Cfg");
            Assert.False(own.Enabled);
            Assert.Equal(2, own.MatchRules.Count);

            // Reset drops the child's own values, so Enabled again comes from the parent; the same
            // object is filled again to show the value is overwritten.
            child.Reset();
            own.PopulateFromSettingsBundle(child, "Cfg");
            Assert.True(own.Enabled);
        }

        [Fact]
        public void FontMappingRulesAreFoundByLanguageAfterARoundTrip()
        {
            // The first rule is keyed by culture name and the second only by LCID, so the lookups
            // below exercise both keys.
            var settings = new FontMappingSettings { EnableFontMapping = true };
            settings.FontMappingRules.Add(new FontMappingRule { LanguageCultureName = "ja-JP", Font = new List<string> { "Arial", "Tahoma" }, ApplyFont = "MS Mincho" });
            settings.FontMappingRules.Add(new FontMappingRule { Lcid = "1049", Font = new List<string> { "Arial" }, ApplyFont = "Times New Roman" });
            var bundle = SettingsUtil.CreateSettingsBundle();
            settings.SaveToSettingsBundle(bundle, "Cfg");

            var read = new FontMappingSettings();
            read.PopulateFromSettingsBundle(XmlRoundTrip(bundle), "Cfg");
            Assert.True(read.EnableFontMapping);
            // The name lookup ignores case, so "JA-jp" finds the "ja-JP" rule; the result maps
            // each listed source font to the applied font, so "Tahoma" maps to the same font as
            // "Arial".
            Assert.Equal("MS Mincho", read.GetFontMappingRule("JA-jp", null)["Tahoma"]);
            // "ru-RU" has no rule by name, so the rule is found through the LCID argument.
            Assert.Equal("Times New Roman", read.GetFontMappingRule("ru-RU", "1049")["Arial"]);
            // A language that matches neither a culture name nor an LCID gives null rather than an
            // empty mapping.
            Assert.Null(read.GetFontMappingRule("de-DE", "1031"));
        }

        [Fact]
        public void QuickInsertsKeepTheKindOfMarkupTheyInsert()
        {
            var settings = new QuickInsertsSettings();
            // The collection initializer adds to the FormattingItems dictionary that
            // FormattingGroupSettings already holds.
            settings.QuickInserts.Add(new QuickInsertSettings { CommandId = "bold", CommandName = "Bold", DisplayOnToolbar = true, Markup = new TagPairMarkup { StartTagText = "<b>", EndTagText = "</b>", Formatting = new FormattingGroupSettings { FormattingItems = { ["Bold"] = "True" } } } });
            settings.QuickInserts.Add(new QuickInsertSettings { CommandId = "nbsp", CommandName = "No-break space", Markup = new PlaceholderTagMarkup { Text = "&nbsp;", TextEquivalent = "\u00a0" } });
            var bundle = SettingsUtil.CreateSettingsBundle();
            settings.SaveToSettingsBundle(bundle, "Cfg");

            var read = new QuickInsertsSettings();
            read.PopulateFromSettingsBundle(XmlRoundTrip(bundle), "Cfg");
            // The quick inserts come back in the order they were added.
            Assert.Equal(new[] { "bold", "nbsp" }, read.QuickInserts.Select(q => q.CommandId));
            Assert.True(read.QuickInserts[0].DisplayOnToolbar);
            // IsType checks the exact runtime type, so each markup must come back as the concrete
            // subclass it was saved as, not as a base type.
            var bold = Assert.IsType<TagPairMarkup>(read.QuickInserts[0].Markup);
            Assert.Equal("</b>", bold.EndTagText);
            Assert.Equal("True", bold.Formatting.FormattingItems["Bold"]);
            Assert.Equal("\u00a0", Assert.IsType<PlaceholderTagMarkup>(read.QuickInserts[1].Markup).TextEquivalent);
        }
    }
}
