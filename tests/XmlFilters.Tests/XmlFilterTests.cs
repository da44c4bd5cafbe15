/*
 * Tests for the XML filters. Some tests run full round trips through FilterRoundTrip, detecting
 * the file type, extracting it and writing it back with upper-cased targets. Others call parsers
 * and writers directly through XmlConversion on TempFiles, resolving them from the types that
 * Registrations adds to the container. Further tests cover the sniffers resolved from a
 * BootRegistry container, and a preview component that saves its settings to a bundle and loads
 * them back. Texts is shared with XmlFileTypesTests and drops structure units before comparing
 * sources.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Autofac;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xml;
using Garletor.FileTypeSupport.Filters.Xml.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xml.Dita;
using Garletor.FileTypeSupport.Filters.Xml.DocBook;
using Garletor.FileTypeSupport.Filters.Xml.DocBook.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Resx;
using Garletor.FileTypeSupport.Filters.Tests;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.FileTypeSupport.XmlFilters.Tests
{
    public class XmlFilterTests
    {
        [Fact]
        public void APlainXmlFileIsOfferedToTheGenericXmlTypeAndComesBackWithItsElementsTextTranslated()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("doc.xml");
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<doc>\n  <title>Hello &amp; welcome</title>\n" +
                    "  <p>Text with <b>bold</b> words.</p>\n  <!-- note -->\n</doc>", new UTF8Encoding(false));

                // A plain document with no DOCTYPE and no known root falls to the generic XML
                // type.
                Assert.Equal("XML: Any v 2.0.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // The source holds the decoded "&", not "&amp;". The comment and the
                // whitespace-only text between elements produce no units.
                Assert.Equal(new[] { "Hello & welcome", "Text with <b>bold</b> words." }, Texts(units));

                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("fr")));
                // On write the "&" is escaped again as "&amp;", and the comment and indentation
                // come back unchanged.
                Assert.Equal("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<doc>\n  <title>HELLO &amp; WELCOME</title>\n" +
                    "  <p>TEXT WITH <b>BOLD</b> WORDS.</p>\n  <!-- note -->\n</doc>", File.ReadAllText(written));
            }
        }

        [Fact]
        public void ADitaTopicIsOfferedToTheDitaTypeAndComesBackTranslatedWithItsCodeBlocksLeftAlone()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("install.dita");
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                    "<!DOCTYPE topic PUBLIC \"-//OASIS//DTD DITA Topic//EN\" \"topic.dtd\">\n" +
                    "<topic id=\"install\"><title>Install</title><body><p>Run <codeph>setup</codeph> now.</p>" +
                    "<codeblock>make all</codeblock></body></topic>", new UTF8Encoding(false));

                // Detection relies on the DITA topic DOCTYPE in the file.
                Assert.Equal("XML: DITA 1.3 v 2.0.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // codeblock content is excluded, while the inline codeph stays inside its
                // paragraph's unit.
                Assert.Equal(new[] { "Install", "Run <codeph>setup</codeph> now." }, Texts(units));

                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("fr")));
                // The declaration is rewritten with "utf-8" in lower case. "make all" stays in
                // lower case because the code block was never extracted.
                Assert.Equal("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
                    "<!DOCTYPE topic PUBLIC \"-//OASIS//DTD DITA Topic//EN\" \"topic.dtd\">\n" +
                    "<topic id=\"install\"><title>INSTALL</title><body><p>RUN <codeph>SETUP</codeph> NOW.</p>" +
                    "<codeblock>make all</codeblock></body></topic>", File.ReadAllText(written));
            }
        }

        [Fact]
        public void ADocBookArticleIsOfferedToTheDocBookTypeAndKeepsProgramListingsOutOfTheTranslation()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("guide.xml");
                // This declaration has no encoding attribute.
                File.WriteAllText(file, "<?xml version=\"1.0\"?>\n<!DOCTYPE article PUBLIC \"-//OASIS//DTD DocBook XML V4.5//EN\" \"docbookx.dtd\">\n" +
                    "<article><para>Use <emphasis>care</emphasis>:</para><programlisting>rm -rf</programlisting></article>", new UTF8Encoding(false));

                Assert.Equal("XML: DocBook 4.5 v 2.0.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                Assert.Equal(new[] { "Use <emphasis>care</emphasis>:" }, Texts(units));

                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("fr")));
                // Only the end of the output is compared, so the test does not pin what the writer
                // puts in the prolog. The program listing comes back untranslated.
                Assert.EndsWith("<article><para>USE <emphasis>CARE</emphasis>:</para><programlisting>rm -rf</programlisting></article>", File.ReadAllText(written));
            }
        }

        [Fact]
        public void ParserRulesSavedInTheFileTypesSettingsAreTheRulesTheParserReadsBack()
        {
            using (var files = new TempFiles())
            {
                // There is no DOCTYPE, because the parser is called directly and detection plays
                // no part.
                File.WriteAllText(files.Input, "<article><para>Run it:</para><programlisting>make</programlisting></article>", new UTF8Encoding(false));
                const string id = "XML: DocBook 4.5 v 2.0.0.0";
                // The defaults must be in the bundle before the settings object reads them.
                // Otherwise the added rule would be saved into a bundle holding no other rules.
                var bundle = SettingsUtil.CreateSettingsBundle();
                new DocBookComponentBuilder().PopulateDefaultSettingsBundle(bundle, id);
                var settings = new DocBookParserSettings();
                settings.PopulateFromSettingsBundle(bundle, id);
                // The added rule marks //programlisting as translatable, the opposite of the
                // DocBook behaviour the round-trip test above shows.
                settings.TranslateRules.Add(new XmlParserTranslateRule { XPathSelector = "//programlisting", Translate = "yes" });
                // The rule reaches the parser only through the bundle. Without this save, the
                // parser would read the defaults and "make" would not be extracted.
                settings.SaveToSettingsBundle(bundle, id);

                var units = XmlConversion.Parse<DocBookParser>(files.Input, Registrations, bundle, id);

                // "make" now appears as a unit of its own, which proves the parser applied the
                // saved rule.
                Assert.Equal(new[] { "Run it:", "make" }, units.Select(unit => unit.Source.ToString()));
            }
        }

        [Fact]
        public void AResxFileIsOfferedToTheResxTypeAndComesBackWithOnlyItsStringValuesTranslated()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("Strings.resx");
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<root>\n" +
                    "  <resheader name=\"resmimetype\"><value>text/microsoft-resx</value></resheader>\n" +
                    "  <data name=\"Greeting\" xml:space=\"preserve\"><value>Hello &lt;world&gt;</value><comment>shown first</comment></data>\n" +
                    "  <data name=\"Logo\" type=\"System.Byte[], mscorlib\" mimetype=\"application/x-microsoft.net.object.bytearray.base64\"><value>AAEC</value></data>\n" +
                    "</root>", new UTF8Encoding(false));

                // Detection here rests on the file's content, since the root element is only
                // "root".
                Assert.Equal("XML: RESX v 2.0.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // Only the string resource's value is extracted, entity-decoded. The resheader,
                // the comment and the base64 byte-array value yield no units.
                Assert.Equal(new[] { "Hello <world>" }, Texts(units));

                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("fr")));
                var resx = File.ReadAllText(written);
                // The writer escapes "<" as "&lt;" but writes ">" literally, which XML allows in
                // text. Assert.Contains is used because the rest of the file is not pinned.
                Assert.Contains("<data name=\"Greeting\" xml:space=\"preserve\"><value>HELLO &lt;WORLD></value><comment>shown first</comment></data>", resx);
                // The binary resource keeps its value as it was.
                Assert.Contains("<value>AAEC</value>", resx);
            }
        }

        [Fact]
        public void EntitiesTheParserDoesNotKnowStayPlaceholdersAndAreWrittenBackAsReferences()
        {
            using (var files = new TempFiles())
            {
                // The internal subset declares "copy". "&product;" is declared nowhere, and
                // "&#x41;" is a character reference.
                File.WriteAllText(files.Input, "<!DOCTYPE doc [<!ENTITY copy \"&#169;\">]>\n<doc><p>&copy; 2020 &product; &#x41;</p></doc>", new UTF8Encoding(false));

                var units = XmlConversion.Parse<GenericXmlParser>(files.Input, Registrations);

                var source = units.Single().Source;
                // The declared entity and the character reference are expanded, but the unknown
                // entity is kept as a placeholder, which shows in ToString as its reference text.
                Assert.Equal("\u00a9 2020 &product; A", source.ToString());
                // With "© 2020 " as item 0, the placeholder is item 1, and its tag content is the
                // entity reference exactly as written.
                Assert.Equal("&product;", ((IPlaceholderTag)source[1]).Properties.TagContent);

                // The callback builds the target from new text followed by a copy of the source
                // placeholder, so the source itself is not altered.
                XmlConversion.Write<GenericXmlWriter>(files, units, unit =>
                {
                    unit.Target.Add(Factory.CreateText(Factory.PropertiesFactory.CreateTextProperties("\u00a9 & ")));
                    unit.Target.Add((IAbstractMarkupData)source[1].Clone());
                    return null;
                });

                // "©" is written as a literal character, "&" is escaped as "&amp;", and the
                // placeholder goes back out as "&product;". No XML declaration is added, because
                // the input had none.
                Assert.Equal("<!DOCTYPE doc [<!ENTITY copy \"&#169;\">]>\n<doc><p>\u00a9 &amp; &product;</p></doc>", File.ReadAllText(files.Output));
            }
        }

        [Fact]
        public void AnInlineElementAStructureElementInterruptsIsSplitAcrossParagraphsAndWrittenWhole()
        {
            using (var files = new TempFiles())
            {
                // Here note is a structure element that sits inside the inline b.
                File.WriteAllText(files.Input, "<topic><title>T</title><body><p>See <b>this <note>aside</note> one</b>.</p></body></topic>", new UTF8Encoding(false));

                var units = XmlConversion.Parse<DitaParser>(files.Input, Registrations);

                // The note splits the paragraph. The b is closed before "aside" and reopened after
                // it, so each of the three pieces has balanced tags.
                Assert.Equal(new[] { "T", "See <b>this </b>", "aside", "<b> one</b>." }, units.Select(unit => unit.Source.ToString()));

                // No targets are added, so the writer works from the sources alone.
                XmlConversion.Write<DitaWriter>(files, units, unit => null);

                // The output equals the input, which shows the writer rejoins the two b halves
                // into one element around the note.
                Assert.Equal("<topic><title>T</title><body><p>See <b>this <note>aside</note> one</b>.</p></body></topic>", File.ReadAllText(files.Output));
            }
        }

        [Fact]
        public void AnEmptyElementMarkedWithinTextLeavesTheTextAfterItAsItWasRead()
        {
            using (var files = new TempFiles())
            {
                // The empty foo is marked inline by its ITS attribute, and several spaces follow
                // it.
                File.WriteAllText(files.Input, "<topic xmlns:its=\"http://www.w3.org/2005/11/its\"><title>T</title><body><p>See <foo its:withinText=\"yes\"/>  now   here.</p></body></topic>", new UTF8Encoding(false));

                XmlConversion.Write<DitaWriter>(files, XmlConversion.Parse<DitaParser>(files.Input, Registrations), unit => null);

                // The only change is the space the writer puts before "/>". The runs of spaces
                // after the empty element are kept as read.
                Assert.Equal("<topic xmlns:its=\"http://www.w3.org/2005/11/its\"><title>T</title><body><p>See <foo its:withinText=\"yes\" />  now   here.</p></body></topic>", File.ReadAllText(files.Output));
            }
        }

        [Fact]
        public void EachSnifferTakesWellFormedFilesOfItsKindOnly()
        {
            using (var files = new TempFiles())
            {
                // This static hook must be set before Configure, so that the container can resolve
                // the sniffers registered by Registrations.
                BootRegistry.RegisterAdditionalModules = Registrations;
                using (var container = BootRegistry.Configure())
                {
                    var generic = container.Resolve<GenericXmlFileSniffer>();
                    var dita = container.Resolve<DitaFileSniffer>();
                    var resx = container.Resolve<ResxFileSniffer>();

                    // There is no declaration and no DOCTYPE, yet both the generic and the DITA
                    // sniffers accept a topic root. The RESX sniffer rejects it.
                    File.WriteAllText(files.Input, "<topic id=\"a\"><title>T</title></topic>");
                    Assert.True(generic.Sniff(files.Input, null, null, null, null).IsSupported);
                    Assert.True(dita.Sniff(files.Input, null, null, null, null).IsSupported);
                    Assert.False(resx.Sniff(files.Input, null, null, null, null).IsSupported);

                    File.WriteAllText(files.Input, "\uFEFF<root><data name=\"a\"><value>b</value></data></root>");
                    var sniffInfo = resx.Sniff(files.Input, null, null, null, null);
                    Assert.True(sniffInfo.IsSupported);
                    // Code page 65001 is UTF-8.
                    Assert.Equal(65001, sniffInfo.DetectedEncoding.First.Encoding.CodePage);
                    Assert.Equal("True", sniffInfo.GetMetaData("HasUtf8Bom"));

                    // The title is never closed, so the file is not well-formed and even the
                    // generic sniffer refuses it.
                    File.WriteAllText(files.Input, "<topic><title>T</topic>");
                    Assert.False(generic.Sniff(files.Input, null, null, null, null).IsSupported);
                }
            }
        }

        [Fact]
        public void AStyleSheetPreviewSavesItsSettingsWhereItReadsThem()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                const string fileType = "XML: Any v 2.0.0.0";
                // The cast gives access to building the preview components of the generic XML
                // type.
                var builder = (Garletor.FileTypeSupport.Filters.PreviewCommon.IFileTypePreviewComponentsAware)roundTrip.Manager.FindFileTypeDefinition(new FileTypeDefinitionId(fileType)).ComponentBuilder;
                var stored = (Garletor.Core.Settings.Implementation.Json.JsonSettingsBundle)SettingsUtil.CreateJsonSettingsBundle();
                // The preview reads its settings from the group named after the file type plus
                // "_PreviewTypes", under the key given as the preview name, stored as a JSON
                // object.
                stored.GetSettingsGroup(fileType + "_PreviewTypes").GetSetting<Newtonsoft.Json.Linq.JObject>("Styled").Value =
                    Newtonsoft.Json.Linq.JObject.Parse("{ \"files\": { \"xsltFile\": \"preview.xsl\" } }");
                var preview = builder.BuildFileTypePreviewComponent("SingleXsltBasedFileTypePreviewComponent");
                // The settings are loaded from one bundle and saved into a fresh one. The value
                // read back can then only come from the preview component itself.
                preview.InitializeSettings(stored, fileType, "Styled");

                var saved = (Garletor.Core.Settings.Implementation.Json.JsonSettingsBundle)SettingsUtil.CreateJsonSettingsBundle();
                preview.SaveSettingsToBundle(saved, "Styled");
                var read = saved.GetSettingsGroup(fileType + "_PreviewTypes").GetSetting<Newtonsoft.Json.Linq.JObject>("Styled").Value;
                // The null-conditional lookups turn a missing key into a failed equality check
                // instead of an exception.
                Assert.Equal("preview.xsl", (string)read?["files"]?["xsltFile"]);
            }
        }

        /// <summary>
        /// One factory serves every test that builds markup such as target text.
        /// </summary>
        static readonly DocumentItemFactory Factory = new DocumentItemFactory();

        /// <summary>The source of each translatable paragraph unit of the bilingual document.</summary>
        internal static string[] Texts(IEnumerable<IParagraphUnit> units) => units.Where(unit => !unit.IsStructure).Select(unit => unit.Source.ToString()).ToArray();

        /// <summary>
        /// This is passed both to XmlConversion and to BootRegistry, so that the parsers, writers
        /// and sniffers these tests use can be resolved from the container.
        /// </summary>
        static void Registrations(ContainerBuilder builder)
        {
            builder.RegisterType<GenericXmlParser>();
            builder.RegisterType<GenericXmlWriter>();
            builder.RegisterType<DitaFileSniffer>();
            builder.RegisterType<DitaFileSnifferValidator>();
            builder.RegisterType<ResxFileSniffer>();
            builder.RegisterType<DocBookParser>();
            builder.RegisterType<DitaParser>();
            builder.RegisterType<DitaWriter>();
        }
    }
}
