/*
 * Tests ICML filter pieces one at a time: formatting converters, the parser's and writer's feature
 * handlers for footnotes, hyperlinks and symbol fonts, language-based font mapping, the emoji
 * writer and the settings page. `Styles` builds a styles manager from the small `Definitions`
 * markup, which every parser-side test shares. `Extract` feeds hand-made parts through the
 * parser's feature handlers, holding and releasing them as a parser run would. The writer-side
 * tests build `WriterPart` lists by hand and check how the handlers rearrange or rewrite them.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers.ContentInfo;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser.Feeder;
using Garletor.FileTypeSupport.Filters.Icml.EmojiProcessors;
using Garletor.FileTypeSupport.Filters.Icml.UserSettings;
using Garletor.FileTypeSupport.Filters.Icml.Writer;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;
using IcmlSettingsPage = Garletor.FileTypeSupport.Filters.Icml.WinUI.CommonSettingsPage;
using ParserFeatures = Garletor.FileTypeSupport.Filters.Icml.DynamicParser.FeatureHandlers;
using WriterFeatures = Garletor.FileTypeSupport.Filters.Icml.Writer.FeatureHandlers;

namespace Garletor.FileTypeSupport.Tests
{
    public class IcmlFilterTests
    {
        /// <summary>
        /// Defines a colour named Red, one font family with one font, and a URL destination with
        /// unique key 7. It also defines hyperlink h1, which joins text source s1 to that
        /// destination. The `&amp;amp;` in the URL is expected to reach the translator as a plain
        /// "&amp;".
        /// </summary>
        const string Definitions =
            "<Color Self=\"Color/Red\" Model=\"Process\" Space=\"RGB\" ColorValue=\"255 0 0\" Name=\"Red\"/>\n" +
            "<FontFamily Self=\"f1\" Name=\"Minion Pro\"><Font Self=\"f1a\" FontFamily=\"Minion Pro\" Name=\"Minion Pro Regular\" PostScriptName=\"$ID/MinionPro-Regular\"/></FontFamily>\n" +
            "<HyperlinkURLDestination Self=\"d1\" Name=\"web\" DestinationURL=\"http://x.org/?a=1&amp;b=2\" DestinationUniqueKey=\"7\"/>\n" +
            "<Hyperlink Self=\"h1\" Name=\"web\" Source=\"s1\"><Properties><Destination type=\"object\">d1</Destination></Properties></Hyperlink>\n";

        /// <summary>
        /// One factory is shared by all tests and helpers. Formattings and items made in different
        /// places come from the same source.
        /// </summary>
        static readonly FormattingItemFactory Factory = new FormattingItemFactory();

        static StylesManager Styles(FontMappingSettings fontMapping = null)
        {
            // `fontMapping` defaults to an empty mapping, so only the font-mapping test passes
            // rules in.
            var styles = new StylesManager(new CommonSettings(), fontMapping ?? new FontMappingSettings(),
                CultureInfo.GetCultureInfo("en-US"), CultureInfo.GetCultureInfo("de-DE"), Factory);
            // The parser writes every definition it reads into `styles`. The loop runs `Next`
            // until it returns false, so the manager is complete before any test uses it.
            var parser = new TagParser(new StringFeeder(Definitions, 64)) { StylesManager = styles };
            while (parser.Next())
            {
            }
            return styles;
        }

        /// <summary>
        /// Sets both `Text` and `Name` to the same string. The tests can then read a part's text
        /// from either field.
        /// </summary>
        static IcmlParts Part(TypeOutput type, IcmlTags tag, string text) =>
            new IcmlParts(type, new TagInfo { IcmlTag = tag, Text = text, Name = text });

        static IcmlParts Text(string text) => Part(TypeOutput.Text, IcmlTags.None, text);

        /// <summary>
        /// The parser's feature handlers on a run of parts: they see each part, and move the parts whenever none of
        /// them waits for more.
        /// </summary>
        static List<IcmlParts> Extract(StylesManager styles, params IcmlParts[] parts)
        {
            // `list` is the run the handlers currently work on and may rewrite. `done` collects
            // parts the handlers have released.
            var list = new List<IcmlParts>();
            var done = new List<IcmlParts>();
            // The manager is handed `list` itself. The loop therefore sees the handlers' changes
            // by reading `list` after each call.
            var handlers = new ParserFeatures.FeatureHandlersManager(list, styles, styles.Settings, new TagParser(new StringFeeder(string.Empty, 16)));
            foreach (var part in parts)
            {
                list.Add(part);
                handlers.CheckState(part);
                // While a handler waits for more parts, such as the rest of a footnote, parts pile
                // up in `list`. Once none waits, they are moved and flushed to `done`.
                if (!handlers.NeedDelay)
                {
                    handlers.MoveTags(false);
                    done.AddRange(list);
                    list.Clear();
                }
            }
            // The final `MoveTags(true)` handles whatever was still held when the input ran out.
            handlers.MoveTags(true);
            done.AddRange(list);
            return done;
        }

        [Fact]
        public void FormattingIsReadFromTagAttributesAndWrittenBackAsTagAttributes()
        {
            var styles = Styles();
            var formatting = Factory.CreateFormatting();
            // The source range carries four attributes: bold italic style, underline, point size
            // 9, and the fill colour defined in `Definitions`.
            const string range = "<CharacterStyleRange FontStyle=\"Bold Italic\" Underline=\"true\" PointSize=\"9\" FillColor=\"Color/Red\">";
            IFormattingConverter[] converters = { new FontStyleFormattingConverter(), new UnderlineFormattingConverter(),
                new FontSizeFormattingConverter(), new TextColorFormattingConverter() };
            // The tag is deliberately left unclosed. The expected string has no ">", only the
            // attributes appended after "<cf".
            var tag = new StringBuilder("<cf");
            foreach (var converter in converters)
            {
                converter.StringToFormatting(range, formatting, styles, Factory);
                // Each converter reads its attribute into `formatting` and at once appends its own
                // attribute to `tag`. The attributes therefore appear in converter order. The fill
                // colour "Color/Red" comes out as "Red", the colour's `Name` in `Definitions`.
                converter.FormattingToString(formatting, tag, styles);
            }

            Assert.Equal("<cf bold=\"true\" italic=\"true\" underline=\"true\" fontsize=\"9\" color=\"Red\"", tag.ToString());
        }

        [Fact]
        public void AFootnoteBodyLeavesItsSentenceForAReferenceAndIsWrittenBackWhereTheReferenceStands()
        {
            var styles = Styles();
            // The footnote sits inside a character style range, between "Body" and " more".
            var extracted = Extract(styles,
                Part(TypeOutput.StartFormattingTag, IcmlTags.CharacterStyleRangeStart, "<CharacterStyleRange>"),
                Text("Body"),
                Part(TypeOutput.StructureTag, IcmlTags.FootnoteStart, "<Footnote>"),
                Text("Note"),
                Part(TypeOutput.StructureTag, IcmlTags.FootnoteEnd, "</Footnote>"),
                Text(" more"),
                Part(TypeOutput.EndFormattingTag, IcmlTags.CharacterStyleRangeEnd, "</CharacterStyleRange>"),
                Part(TypeOutput.StructureTag, IcmlTags.Break, "<Br/>"));
            // The expected result puts a numbered reference `<footnotereference1/>` where the
            // footnote stood. The footnote body, opened as `<footnote1>`, moves after the range's
            // end tag and before the break. Its original `</Footnote>` is kept as its end.
            Assert.Equal("<CharacterStyleRange>Body<footnotereference1/> more</CharacterStyleRange><footnote1>Note</Footnote><Br/>",
                string.Concat(extracted.Select(part => part.Tag.Text)));

            // This is the reverse case on the writer side: the reference inline in the sentence,
            // and the footnote body after it and before the break.
            var written = new List<WriterPart>
            {
                new WriterPart(TypeOutput.Text, "Body"),
                new WriterPart(TypeOutput.InLineTag, "<footnotereference1/>"),
                new WriterPart(TypeOutput.Text, " more"),
                new WriterPart(TypeOutput.StructureTag, "<footnote1>"),
                new WriterPart(TypeOutput.Text, "Note"),
                new WriterPart(TypeOutput.StructureTag, "</footnote>"),
                new WriterPart(TypeOutput.StructureTag, "<br>"),
            };
            new WriterFeatures.FootnotesHandler(styles).MoveTags(written);
            // Tracing the move: the body's three parts take the reference's place right after
            // "Body", the reference disappears, and " more" and the break follow.
            Assert.Equal("Body|<footnote1>|Note|</footnote>| more|<br>", string.Join("|", written.Select(part => part.TagContent)));
        }

        [Fact]
        public void AHyperlinkUrlIsGivenForTranslationAndWrittenBackIntoItsDestination()
        {
            var styles = Styles();
            // The text source's `Self` value s1 links through h1 to destination d1.
            var extracted = Extract(styles,
                Part(TypeOutput.StructureTag, IcmlTags.HyperlinkTextSourceStart, "<HyperlinkTextSource Self=\"s1\">"),
                Text("Visit"),
                Part(TypeOutput.StructureTag, IcmlTags.HyperlinkTextSourceEnd, "</HyperlinkTextSource>"),
                Part(TypeOutput.StructureTag, IcmlTags.Break, "<Br/>"));
            // The URL is expected as the second-to-last part, just before the break. Its text has
            // `&amp;` decoded, and its ID is the destination's unique key "7".
            var url = extracted[extracted.Count - 2];
            Assert.Equal("http://x.org/?a=1&b=2", url.Tag.Text);
            Assert.Equal("7", url.ID);

            var writer = new WriterFeatures.HyperlinksHandler();
            // The writer gets a hyperlink level, then a context part carrying ID "7". Only after
            // the translated URL text follows does `Check` report true.
            writer.OpenHyperlinkLevel();
            var parts = new List<WriterPart> { new WriterPart(TypeOutput.ContextInfo, "TAG") };
            parts[0].SetMetaData("ID", "7");
            writer.Check(parts);
            parts.Add(new WriterPart(TypeOutput.Text, "http://x.de/?a=1&b=2"));
            Assert.True(writer.Check(parts));
            const string source = "<HyperlinkURLDestination Self=\"d1\" Name=\"http://x.org\" DestinationURL=\"http://x.org\" DestinationUniqueKey=\"7\"/>";
            // `WriteHyperlinks` should put the translated URL into both `Name` and
            // `DestinationURL` of the destination whose key is 7. The "&" is written back as
            // `&amp;`.
            Assert.Equal(source.Replace("http://x.org", "http://x.de/?a=1&amp;b=2"), writer.WriteHyperlinks(source));
        }

        [Fact]
        public void AWebdingsSymbolIsWrittenAsTextInTheWebdingsFont()
        {
            var list = new List<WriterPart>
            {
                new WriterPart(TypeOutput.StartFormattingTag, "<cf AppliedFont=\"Arial\">"),
                new WriterPart(TypeOutput.InLineTag, "<symbol font=\"Webdings\" value=\"F0\"/>"),
            };
            // The handler is expected to do two things. It sets the preceding formatting tag's
            // `AppliedFont` to the symbol's font. It replaces the placeholder with the character
            // whose code is the hex value: "F0" becomes U+00F0.
            new WriterFeatures.WebdingsHandler().MoveTags(list);
            Assert.Equal("<cf AppliedFont=\"Webdings\">", list[0].TagContent);
            Assert.Equal("\u00F0", list[1].TagContent);
        }

        [Fact]
        public void FontsAreMappedForTextInTheTargetLanguageNamedAsInDesignNamesIt()
        {
            // One rule: text in de-DE set in the "Minion Pro" family is shown in Arial.
            var mapping = new FontMappingSettings { EnableFontMapping = true, FontMappingRules = new ObservableList<FontMappingRule>() };
            mapping.FontMappingRules.Add(new FontMappingRule { LanguageCultureName = "de-DE", Font = new List<string> { "Minion Pro" }, ApplyFont = "Arial" });
            var styles = Styles(mapping);
            // Each entry pairs a language name, as the file format writes it after "$ID/", with
            // the family expected back. "de_DE_2006" must count as de-DE and map to Arial.
            // "French" falls outside the rule and keeps "Minion Pro".
            foreach (var language in new[] { "de_DE_2006:Arial", "French:Minion Pro" })
            {
                var formatting = Factory.CreateFormatting();
                // The formatting names the font "Minion Pro Regular". `Definitions` places that
                // font in the "Minion Pro" family, which the rule matches.
                formatting.Add(Factory.CreateFormattingItem("FontName", "Minion Pro Regular"));
                new LanguageFormattingConverter().StringToFormatting("AppliedLanguage=\"$ID/" + language.Split(':')[0] + "\"", formatting, styles, Factory);
                Assert.Equal(language.Split(':')[1], FontMappingUtil.GetFontFamilyFromFormatting(formatting, styles, null));
            }
        }

        [Fact]
        public void AnEmojiPlaceholderIsWrittenBackAsTextInTheFontTagItCameFrom()
        {
            var log = new List<string>();
            var factory = new PropertiesFactory();
            // `Output` is the nested `Recorder` below, so the log shows exactly which calls the
            // emoji writer passes on.
            var writer = new IcmlEmojiWriterProcessor { PropertiesFactory = factory, Output = new Recorder(log) };
            var emoji = factory.CreatePlaceholderTagProperties("emoji");
            emoji.TextEquivalent = "\U0001F600";
            // The emoji marker, the font name and the original formatting tag travel as metadata
            // on an ordinary placeholder.
            emoji.SetMetaData("GARLETOR:Emoji", "True");
            emoji.SetMetaData("FontName", "Noto Emoji");
            emoji.SetMetaData("tagContent", "<cf font=\"Noto Emoji\">");

            writer.InlinePlaceholderTag(emoji);
            writer.InlinePlaceholderTag(factory.CreatePlaceholderTagProperties("<x/>"));

            // The emoji comes out as three calls: a start tag rebuilt from the `tagContent`
            // metadata, the text equivalent, and a closing "</cf>". A placeholder without that
            // metadata passes through unchanged.
            Assert.Equal(new[] { "[<cf font=\"Noto Emoji\">", "\U0001F600", "</cf>]", "{<x/>}" }, log);
        }

        /// <summary>
        /// Inside this test class, this nested `Recorder` is the one the name resolves to, not the
        /// namespace-level `Recorder` with the same name. It marks a start tag with "[", an end tag
        /// with "]" and a placeholder with "{}".
        /// </summary>
        class Recorder : AbstractNativeGenerationContentProcessor
        {
            readonly List<string> log;
            public Recorder(List<string> log) => this.log = log;
            public override void InlineStartTag(IStartTagProperties tag) => log.Add("[" + tag.TagContent);
            public override void Text(ITextProperties text) => log.Add(text.Text);
            public override void InlineEndTag(IEndTagProperties tag) => log.Add(tag.TagContent + "]");
            public override void InlinePlaceholderTag(IPlaceholderTagProperties tag) => log.Add("{" + tag.TagContent + "}");
        }

        [Fact]
        public void TheSettingsPageShowsTheSettingsOfTheBundleAndSavesWhatIsChosen()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            // Non-default values are saved first, so the page has something other than defaults to
            // show.
            new CommonSettings { ExtractHiddenConditionalText = true, HyperlinkExtractMode = HyperlinkExtractionType.AllTypes }.SaveToSettingsBundle(bundle, "Icml");

            using (var page = new IcmlSettingsPage { DataSource = bundle, FileTypeConfigurationId = "Icml" })
            {
                // The controls can sit inside containers, so the whole tree is flattened.
                // `ToDictionary` would throw if two controls shared a name.
                var controls = AllControls(page.Control).ToList();
                var boxes = controls.OfType<CheckBox>().ToDictionary(box => box.Name);
                var combos = controls.OfType<ComboBox>().ToDictionary(combo => combo.Name);
                Assert.True(boxes["cb_HiddenContional"].Checked);
                // The test expects the combo's index to equal the enum value cast to int.
                Assert.Equal((int)HyperlinkExtractionType.AllTypes, combos["cbl_HyperlinkExtractionType"].SelectedIndex);
                Assert.Equal(3, combos["cbl_FileInfo"].Items.Count);

                boxes["cb_Skiptrackingkerning"].Checked = true;
                // Index 2 is the third of the three items. The assertion below expects it to be
                // `DescriptionAndKeywords`.
                combos["cbl_FileInfo"].SelectedIndex = 2;
                page.Save();
                // `ResetToDefaults` after `Save` is expected to change only the controls. The
                // bundle read below still holds `ExtractHiddenConditionalText` as true.
                page.ResetToDefaults();
                Assert.False(boxes["cb_HiddenContional"].Checked);
            }

            var saved = new CommonSettings();
            saved.PopulateFromSettingsBundle(bundle, "Icml");
            Assert.True(saved.SkipTrackingAndKerning && saved.ExtractHiddenConditionalText);
            Assert.Equal(ContentInfoExtractMode.DescriptionAndKeywords, saved.FileInformationExtractMode);
            Assert.Equal(HyperlinkExtractionType.AllTypes, saved.HyperlinkExtractMode);
        }

        /// <summary>
        /// Depth-first walk: each child is followed at once by all of its descendants.
        /// </summary>
        static IEnumerable<Control> AllControls(Control control) =>
            control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(AllControls(child)));
    }
}
