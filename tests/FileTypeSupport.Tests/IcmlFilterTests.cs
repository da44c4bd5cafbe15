using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers.ContentInfo;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser.ContentInfo;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser.Feeder;
using Garletor.FileTypeSupport.Filters.Icml.EmojiProcessors;
using Garletor.FileTypeSupport.Filters.Icml.UserSettings;
using Garletor.FileTypeSupport.Filters.Icml.Writer;
using Garletor.FileTypeSupport.Framework;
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
        const string Definitions =
            "<Color Self=\"Color/Red\" Model=\"Process\" Space=\"RGB\" ColorValue=\"255 0 0\" Name=\"Red\"/>\n" +
            "<FontFamily Self=\"f1\" Name=\"Minion Pro\"><Font Self=\"f1a\" FontFamily=\"Minion Pro\" Name=\"Minion Pro Regular\" PostScriptName=\"$ID/MinionPro-Regular\"/></FontFamily>\n" +
            "<CharacterStyle Self=\"CharacterStyle/Strong\" Name=\"Strong\" FontStyle=\"Bold\" FillColor=\"Color/Red\" AppliedLanguage=\"$ID/Japanese\">" +
            "<Properties><AppliedFont type=\"string\">Minion Pro Regular</AppliedFont></Properties></CharacterStyle>\n" +
            "<HyperlinkURLDestination Self=\"d1\" Name=\"web\" DestinationURL=\"http://x.org/?a=1&amp;b=2\" DestinationUniqueKey=\"7\"/>\n" +
            "<Hyperlink Self=\"h1\" Name=\"web\" Source=\"s1\"><Properties><Destination type=\"object\">d1</Destination></Properties></Hyperlink>\n";

        static readonly FormattingItemFactory Factory = new FormattingItemFactory();

        static StylesManager Styles(CommonSettings settings = null, FontMappingSettings fontMapping = null, string target = "de-DE")
        {
            var styles = new StylesManager(settings ?? new CommonSettings(), fontMapping ?? new FontMappingSettings(),
                CultureInfo.GetCultureInfo("en-US"), CultureInfo.GetCultureInfo(target), Factory);
            var parser = new TagParser(new StringFeeder(Definitions, 64)) { StylesManager = styles };
            while (parser.Next())
            {
            }
            return styles;
        }

        static IcmlParts Part(TypeOutput type, IcmlTags tag, string text) =>
            new IcmlParts(type, new TagInfo { IcmlTag = tag, Text = text, Name = text });

        static IcmlParts Text(string text) => Part(TypeOutput.Text, IcmlTags.None, text);

        static string Show(IEnumerable<IcmlParts> parts) => string.Join("", parts.Select(part => part.Tag.Text));

        static BufferStorer Storer(StylesManager styles) =>
            new BufferStorer(new PropertiesFactory(), styles, new TagParser(new StringFeeder(string.Empty, 16)));

        [Fact]
        public void TheTagParserSplitsMarkupIntoTagsAndTextThatMakeTheInputAgain()
        {
            const string story = "<?xml version=\"1.0\"?>\n<Story Self=\"u1\"><ParagraphStyleRange><CharacterStyleRange FontStyle=\"a>b\">" +
                                 "<Content>a &lt; b</Content><?ACE 7?><Br/><Footnote/><Unknown Self=\"x1\"><Content>c</Content></Unknown>" +
                                 "<![CDATA[<p>]]></CharacterStyleRange></ParagraphStyleRange></Story>";
            var parser = new TagParser(new StringFeeder(story, 5)) { IgnoreSpaces = false };
            var tokens = new List<(IcmlTags id, string text, bool visible, string unknownSelf)>();
            while (parser.Next())
            {
                tokens.Add((parser.TagID, parser.ParsedText, parser.IsVisiblePart, parser.UnknownTagSelf));
            }

            Assert.Equal(story, string.Concat(tokens.Select(token => token.text)));
            Assert.Equal(new[] { IcmlTags.Unknown, IcmlTags.None, IcmlTags.StoryStart, IcmlTags.ParagraphStyleRangeStart,
                IcmlTags.CharacterStyleRangeStart, IcmlTags.ContentStart, IcmlTags.None, IcmlTags.ContentEnd, IcmlTags.ACE,
                IcmlTags.Break, IcmlTags.FootnoteShortTag, IcmlTags.Unknown, IcmlTags.ContentStart, IcmlTags.None,
                IcmlTags.ContentEnd, IcmlTags.Unknown, IcmlTags.CdataStart, IcmlTags.CharacterStyleRangeEnd,
                IcmlTags.ParagraphStyleRangeEnd, IcmlTags.StoryEnd }, tokens.Select(token => token.id).ToArray());
            Assert.False(tokens[0].visible);
            Assert.True(tokens.Last().visible);
            Assert.Equal("x1", tokens[13].unknownSelf);
            Assert.False(parser.IsVisiblePart);
        }

        [Fact]
        public void TheDefinitionsTheParserPassesGiveStylesColoursFontsAndHyperlinks()
        {
            var styles = Styles();

            var strong = styles.GetCharacterStyle("Strong");
            Assert.Equal("True", strong[Bold.Name].StringValue);
            Assert.Equal("255,0,0", strong[TextColor.Name].StringValue);
            Assert.Equal("ja-JP", strong["Lang"].StringValue);
            Assert.Equal("Minion Pro", styles.FontsManager.GetFontFamily(strong[FontName.Name].StringValue));
            Assert.Same(strong, styles.GetCharacterStyle("CharacterStyle/Strong"));
            Assert.Equal("Red", styles.GetColorDisplayName("Color/Red"));
            Assert.Null(styles.GetColorById("Color/Blue"));

            var hyperlinks = styles.GetHyperlinkManager();
            Assert.True(hyperlinks.IsHyperlinkPresent("<HyperlinkTextSource Self=\"s1\">"));
            Assert.False(hyperlinks.IsHyperlinkPresent("<HyperlinkTextSource Self=\"s2\">"));
            Assert.False(hyperlinks.IsDestinationUsed("<HyperlinkTextSource Self=\"s1\">"));
        }

        [Fact]
        public void FormattingIsReadFromAttributesAndWrittenAsTagAttributes()
        {
            var styles = Styles();
            var formatting = Factory.CreateFormatting();
            const string range = "<CharacterStyleRange FontStyle=\"Bold Italic\" Underline=\"true\" Position=\"Superscript\" PointSize=\"9\" FillColor=\"Color/Red\" Capitalization=\"SmallCaps\">";
            IFormattingConverter[] converters = { new FontStyleFormattingConverter(), new UnderlineFormattingConverter(),
                new PositionFormattingConverter(), new FontSizeFormattingConverter(), new TextColorFormattingConverter(),
                new CapitalizationFormattingConverter() };
            foreach (var converter in converters)
            {
                converter.StringToFormatting(range, formatting, styles, Factory);
            }

            var tag = new System.Text.StringBuilder("<cf");
            foreach (var converter in converters)
            {
                converter.FormattingToString(formatting, tag, styles);
            }
            Assert.Equal("<cf bold=\"true\" italic=\"true\" underline=\"true\" position=\"superscript\" fontsize=\"9\" color=\"Red\" case=\"SmallCaps\"", tag.ToString());

            // A bold run in an italic paragraph switches italic off; an unknown colour keeps its raw value.
            styles.CurrentParagraphFormatting = Factory.CreateFormatting();
            styles.CurrentParagraphFormatting.Add(Factory.CreateFormattingItem("Italic", "True"));
            var run = Factory.CreateFormatting();
            new FontStyleFormattingConverter().StringToFormatting("FontStyle=\"Bold\"", run, styles, Factory);
            new TextColorFormattingConverter().StringToFormatting("FillColor=\"Color/u9\"", run, styles, Factory);
            Assert.Equal("False", run[Italic.Name].StringValue);
            Assert.Equal("Color/u9", run["attribFillColor"].StringValue);
        }

        [Fact]
        public void AFootnoteBodyMovesAfterItsSentenceAndLeavesANumberedReference()
        {
            var storer = Storer(Styles());
            var parts = new[]
            {
                Part(TypeOutput.StructureTag, IcmlTags.ParagraphStyleRangeStart, "<ParagraphStyleRange>"),
                Part(TypeOutput.StartFormattingTag, IcmlTags.CharacterStyleRangeStart, "<CharacterStyleRange>"),
                Text("Body"),
                Part(TypeOutput.StructureTag, IcmlTags.FootnoteStart, "<Footnote>"),
                Part(TypeOutput.StructureTag, IcmlTags.ACE, "<?ACE 4?>"),
                Text("Note"),
                Part(TypeOutput.StructureTag, IcmlTags.FootnoteEnd, "</Footnote>"),
                Text(" more"),
                Part(TypeOutput.EndFormattingTag, IcmlTags.CharacterStyleRangeEnd, "</CharacterStyleRange>"),
                Part(TypeOutput.StructureTag, IcmlTags.Break, "<Br/>"),
            };
            foreach (var part in parts)
            {
                storer.Write(part);
            }
            storer.Flush();

            Assert.Equal("<ParagraphStyleRange><CharacterStyleRange>Body<footnotereference1/> more</CharacterStyleRange>" +
                         "<footnote1><?ACE 4?>Note</Footnote><Br/>", Show(storer.StoredParts));
            Assert.Equal(TypeOutput.InLineTag, storer.StoredParts[3].Type);
        }

        [Fact]
        public void TheWriterPutsFootnotesAndNotesBackWhereTheirReferencesStand()
        {
            var styles = Styles();
            styles.FootnoteOptions.SeparatorText = "&#x9;";
            var list = new List<WriterPart>
            {
                new WriterPart(TypeOutput.Text, "Body"),
                new WriterPart(TypeOutput.InLineTag, "<footnotereference1/>"),
                new WriterPart(TypeOutput.Text, " more"),
                new WriterPart(TypeOutput.StructureTag, "<footnote1>"),
                new WriterPart(TypeOutput.StructureTag, "<?ACE 4?>"),
                new WriterPart(TypeOutput.Text, "Note"),
                new WriterPart(TypeOutput.StructureTag, "</footnote>"),
                new WriterPart(TypeOutput.StructureTag, "<br>"),
            };
            list[3].SetMetaData("HasDefaultFootnoteSeparator", "true");
            new WriterFeatures.FootnotesHandler(styles).MoveTags(list);
            Assert.Equal("Body|<footnote1>|<?ACE 4?>|\t|Note|</footnote>| more|<br>", string.Join("|", list.Select(part => part.TagContent)));

            var notes = new List<WriterPart>
            {
                new WriterPart(TypeOutput.InLineTag, "<notereference1/>"),
                new WriterPart(TypeOutput.StructureTag, "<note2>"),
                new WriterPart(TypeOutput.StructureTag, "</note>"),
            };
            Assert.Throws<FileTypeSupportException>(() => new WriterFeatures.NotesHandler().MoveTags(notes));
        }

        [Fact]
        public void AHyperlinkUrlIsGivenForTranslationBeforeTheBreakAndWrittenBackIntoItsDestination()
        {
            var styles = Styles();
            var storer = Storer(styles);
            storer.Write(Part(TypeOutput.StructureTag, IcmlTags.HyperlinkTextSourceStart, "<HyperlinkTextSource Self=\"s1\">"));
            storer.Write(Text("Visit"));
            storer.Write(Part(TypeOutput.StructureTag, IcmlTags.HyperlinkTextSourceEnd, "</HyperlinkTextSource>"));
            storer.Write(Part(TypeOutput.StructureTag, IcmlTags.Break, "<Br/>"));
            storer.Flush();

            var url = storer.StoredParts[storer.StoredParts.Count - 2];
            Assert.Equal(TypeOutput.Text, url.Type);
            Assert.Equal("http://x.org/?a=1&b=2", url.Tag.Text);
            Assert.Equal("7", url.ID);
            Assert.Equal(TypeOutput.ContextInfo, storer.StoredParts[3].Type);
            Assert.True(styles.GetHyperlinkManager().IsDestinationUsed("<HyperlinkTextSource Self=\"s1\">"));

            var writer = new WriterFeatures.HyperlinksHandler();
            writer.OpenHyperlinkLevel();
            var parts = new List<WriterPart> { new WriterPart(TypeOutput.ContextInfo, "TAG") };
            parts[0].SetMetaData("ID", "7");
            writer.Check(parts);
            parts.Add(new WriterPart(TypeOutput.Text, "http://x.de/?a=1&b=2"));
            Assert.True(writer.Check(parts));
            Assert.Single(parts);

            string source = "<HyperlinkURLDestination Self=\"d1\" Name=\"http://x.org\" DestinationURL=\"http://x.org\" DestinationUniqueKey=\"7\"/>\n" +
                            "<HyperlinkURLDestination Self=\"d2\" Name=\"two\" DestinationURL=\"http://y.org\" DestinationUniqueKey=\"8\"/>";
            Assert.Equal(source.Replace("http://x.org", "http://x.de/?a=1&amp;b=2"), writer.WriteHyperlinks(source));
        }

        [Fact]
        public void ConditionsWrapTheirRangesStayingOpenWhileTheyDoNotChange()
        {
            var storer = Storer(Styles());
            storer.Write(Part(TypeOutput.StructureTag, IcmlTags.ParagraphStyleRangeStart, "<ParagraphStyleRange>"));
            foreach (var range in new[] { "Print:a", "Print:b", "Web:c" })
            {
                storer.Write(Part(TypeOutput.StartFormattingTag, IcmlTags.CharacterStyleRangeStart, "<CharacterStyleRange AppliedConditions=\"Condition/" + range.Split(':')[0] + "\">"));
                storer.Write(Text(range.Split(':')[1]));
                storer.Write(Part(TypeOutput.EndFormattingTag, IcmlTags.CharacterStyleRangeEnd, "</CharacterStyleRange>"));
            }
            storer.Write(Part(TypeOutput.StructureTag, IcmlTags.ParagraphStyleRangeEnd, "</ParagraphStyleRange>"));
            storer.Flush();

            Assert.Equal("<ParagraphStyleRange><cnt<CharacterStyleRange AppliedConditions=\"Condition/Print\">a</CharacterStyleRange>" +
                         "<CharacterStyleRange AppliedConditions=\"Condition/Print\">b</CharacterStyleRange></cnt>" +
                         "<cnt<CharacterStyleRange AppliedConditions=\"Condition/Web\">c</CharacterStyleRange></cnt></ParagraphStyleRange>",
                Show(storer.StoredParts));
        }

        [Fact]
        public void ACrossReferenceBecomesAPlaceholderNamedByItsTextAndItsFormatsBuildingBlocksAreFramed()
        {
            const string markup = "<CrossReferenceSource Self=\"x1\" Name=\"Ref\"><Content>page 4</Content></CrossReferenceSource>" +
                                  "<CrossReferenceFormat Self=\"f1\" Name=\"Page\"><BuildingBlock BlockType=\"CustomStringBuildingBlock\" CustomText=\"on &lt;p&gt;\"/>" +
                                  "<BuildingBlock BlockType=\"PageNumberBuildingBlock\"/></CrossReferenceFormat>";
            var parser = new TagParser(new StringFeeder(markup, 8));
            var storer = new BufferStorer(new PropertiesFactory(), Styles(), parser);
            while (parser.Next())
            {
                if (parser.IsTag && parser.TagID != IcmlTags.ContentStart && parser.TagID != IcmlTags.ContentEnd)
                {
                    storer.Write(Part(TypeOutput.StructureTag, parser.TagID, parser.ParsedText));
                }
                else if (!parser.IsTag)
                {
                    storer.Write(Text(parser.ParsedText));
                }
            }
            storer.Flush();

            var parts = storer.StoredParts;
            Assert.Equal("<xr id=\"x1\" name=\"Ref\" value=\"page 4\"/>", parts[0].Tag.Text);
            Assert.Equal("\"page 4\"", parts[0].Tag.Name);
            Assert.Equal(TypeOutput.InLineTag, parts[0].Type);
            Assert.Equal(new[] { "<CrossReferenceFormat Self=\"f1\" Name=\"Page\">", "<buildingblocks>", "on <p>", "PageNumber", "</buildingblocks>", "</CrossReferenceFormat>" },
                parts.Skip(1).Select(part => part.Type == TypeOutput.Text ? part.Tag.Text : part.Tag.Name.StartsWith("<") ? part.Tag.Text : part.Tag.Name));
        }

        [Fact]
        public void TheWriterRejectsMovedTagsAndTurnsSymbolsIntoTextInTheirFont()
        {
            var order = new WriterFeatures.TagOrderHandler();
            var inline = new WriterPart(TypeOutput.InLineTag, "<xr/>");
            inline.SetMetaData("num", "0");
            order.CheckOrderOfMoveableTags(inline);
            order.CheckOrderOfMoveableTags(new WriterPart(TypeOutput.StructureTag, "<br>"));
            Assert.Throws<FileTypeSupportException>(() => order.CheckOrderOfMoveableTags(inline));

            var list = new List<WriterPart>
            {
                new WriterPart(TypeOutput.StartFormattingTag, "<cf AppliedFont=\"Arial\">"),
                new WriterPart(TypeOutput.InLineTag, "<symbol font=\"Webdings\" value=\"F0\"/>"),
            };
            new WriterFeatures.WebdingsHandler().MoveTags(list);
            Assert.Equal("<cf AppliedFont=\"Webdings\">", list[0].TagContent);
            Assert.Equal("\u00F0", list[1].TagContent);
            Assert.Equal(TypeOutput.Text, list[1].Type);
        }

        [Fact]
        public void FontsOfTheTargetLanguageAreMappedByTheRules()
        {
            var mapping = new FontMappingSettings { EnableFontMapping = true, FontMappingRules = new ObservableList<FontMappingRule>() };
            mapping.FontMappingRules.Add(new FontMappingRule { LanguageCultureName = "de-DE", Font = new List<string> { "Minion Pro" }, ApplyFont = "Arial" });
            var styles = Styles(fontMapping: mapping);
            var formatting = Factory.CreateFormatting();
            formatting.Add(Factory.CreateFormattingItem("FontName", "Minion Pro Regular"));

            formatting.Add(Factory.CreateFormattingItem("Lang", "de-DE"));
            Assert.Equal("Arial", FontMappingUtil.GetFontFamilyFromFormatting(formatting, styles, null));
            Assert.Equal(new[] { "Arial" }, styles.FontsManager.FontsToAdd);

            formatting["Lang"] = Factory.CreateFormattingItem("Lang", "fr-FR");
            Assert.Equal("Minion Pro", FontMappingUtil.GetFontFamilyFromFormatting(formatting, styles, null));
        }

        [Fact]
        public void TheFileInformationIsGivenAsFieldsUnderContextsWhenItsExtractionIsOn()
        {
            const string xmp = "<Metadata><![CDATA[<?xpacket begin=\"\"?><x:xmpmeta xmlns:x=\"adobe:ns:meta/\"><rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\">" +
                               "<rdf:Description><dc:title><rdf:Alt><rdf:li>Title</rdf:li></rdf:Alt></dc:title><dc:subject><rdf:Bag><rdf:li>one</rdf:li><rdf:li>two</rdf:li></rdf:Bag></dc:subject></rdf:Description>" +
                               "</rdf:RDF></x:xmpmeta><?xpacket end=\"r\"?>]]></Metadata>";
            var storer = new BufferStorer(new PropertiesFactory());
            new ContentInfoParser(storer, ContentInfoExtractMode.DescriptionOnly, Garletor.FileTypeSupport.Filters.Icml.Auxiliary.IcmlVersion.CS5).ExtractDescriptionMetadata(xmp);

            var parts = storer.StoredParts;
            Assert.Equal("<metadata>|C|<li>|Title|C|<li>|one|<li>|two|</metadata>",
                string.Join("|", parts.Select(part => part.Type == TypeOutput.ContextInfo ? "C" : part.Tag.Text)));
            var contexts = parts[1].ContextProperties.Contexts;
            Assert.Equal(new[] { "DT", "DSC", "CI" }, contexts.Select(context => context.DisplayCode));

            var off = new BufferStorer(new PropertiesFactory());
            new ContentInfoParser(off, ContentInfoExtractMode.None, Garletor.FileTypeSupport.Filters.Icml.Auxiliary.IcmlVersion.CS5).ExtractDescriptionMetadata(xmp);
            Assert.Empty(off.StoredParts);
        }

        [Fact]
        public void AnEmojiPlaceholderIsWrittenBackAsTextInTheFontTagItCameFrom()
        {
            var log = new List<string>();
            var factory = new PropertiesFactory();
            var writer = new IcmlEmojiWriterProcessor { PropertiesFactory = factory, Output = new Recorder(log) };
            var emoji = factory.CreatePlaceholderTagProperties("emoji");
            emoji.TextEquivalent = "\U0001F600";
            emoji.SetMetaData("GARLETOR:Emoji", "True");
            emoji.SetMetaData("FontName", "Noto Emoji");
            emoji.SetMetaData("tagContent", "<cf font=\"Noto Emoji\">");

            writer.InlinePlaceholderTag(emoji);
            writer.InlinePlaceholderTag(factory.CreatePlaceholderTagProperties("<x/>"));

            Assert.Equal(new[] { "[<cf font=\"Noto Emoji\">", "\U0001F600", "</cf>]", "{<x/>}" }, log);
        }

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
            new CommonSettings { ExtractHiddenConditionalText = true, HyperlinkExtractMode = HyperlinkExtractionType.All }.SaveToSettingsBundle(bundle, "Icml");

            using (var page = new IcmlSettingsPage { DataSource = bundle, FileTypeConfigurationId = "Icml" })
            {
                var controls = AllControls(page.Control).ToList();
                var boxes = controls.OfType<CheckBox>().ToDictionary(box => box.Name);
                var combos = controls.OfType<ComboBox>().ToDictionary(combo => combo.Name);
                Assert.True(boxes["cb_HiddenContional"].Checked);
                Assert.True(boxes["cb_CrossReference"].Checked);
                Assert.Equal("Extract localizable data from all hyperlink types", combos["cbl_HyperlinkExtractionType"].Text);
                Assert.Equal("Extract hidden conditional text", boxes["cb_HiddenContional"].Text);

                boxes["cb_Skiptrackingkerning"].Checked = true;
                combos["cbl_FileInfo"].SelectedIndex = 2;
                page.Save();
                page.ResetToDefaults();
                Assert.False(boxes["cb_HiddenContional"].Checked);
            }

            var saved = new CommonSettings();
            saved.PopulateFromSettingsBundle(bundle, "Icml");
            Assert.True(saved.SkipTrackingAndKerning && saved.ExtractHiddenConditionalText);
            Assert.Equal(ContentInfoExtractMode.All, saved.FileInformationExtractMode);
            Assert.Equal(HyperlinkExtractionType.All, saved.HyperlinkExtractMode);
        }

        static IEnumerable<Control> AllControls(Control control) =>
            control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(AllControls(child)));
    }
}
