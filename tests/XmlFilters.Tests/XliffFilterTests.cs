using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xliff.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Common.Configuration;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common.Configuration;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Configuration;
using Autofac;
using Xliff2Registry = Garletor.FileTypeSupport.Filters.Xliff2.Bootstrap.BootRegistry;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.FileTypeSupport.XmlFilters.Tests
{
    public class XliffFilterTests
    {
        static readonly DocumentItemFactory Factory = new DocumentItemFactory();

        [Fact]
        public void TheXliffFilterReadsTargetsAsTranslationsAndWritesNewTranslationsIntoTheirTransUnits()
        {
            using (var files = new TempFiles())
            {
                File.WriteAllText(files.Input, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                    "<xliff version=\"1.2\" xmlns=\"urn:oasis:names:tc:xliff:document:1.2\">\n" +
                    "  <file original=\"app.properties\" source-language=\"en-US\" target-language=\"fr-FR\" datatype=\"plaintext\"><body>\n" +
                    "    <trans-unit id=\"1\"><source>Hello <g id=\"b\">world</g>!</source><target state=\"translated\">Bonjour <g id=\"b\">monde</g> !</target></trans-unit>\n" +
                    "    <trans-unit id=\"2\"><source>Save the file</source></trans-unit>\n" +
                    "  </body></file>\n</xliff>", new UTF8Encoding(false));

                var container = new BootRegistry().Configure();
                var units = XmlConversion.ParseWith(new Parser(container, new XliffParserMessageBusConfiguration(container)), files.Input);

                Assert.Equal(2, units.Count);
                var translated = units[0].SegmentPairs.Single();
                Assert.Equal("Hello <g id=\"b\">world</g>!", translated.Source.ToString());
                Assert.Equal("Bonjour <g id=\"b\">monde</g> !", translated.Target.ToString());
                Assert.Equal(ConfirmationLevel.Translated, translated.Properties.ConfirmationLevel);
                Assert.Equal("Save the file", units[1].Source.ToString());

                Translate(units[1], "Enregistrer le fichier");
                container = new BootRegistry().Configure();
                XmlConversion.WriteWith(new Writer(container, new XliffWriterMessageBusConfiguration(container)), files, units);

                var output = File.ReadAllText(files.Output);
                Assert.Contains("<trans-unit id=\"1\"><source>Hello <g id=\"b\">world</g>!</source><target state=\"translated\">Bonjour <g id=\"b\">monde</g> !</target></trans-unit>", output);
                Assert.Contains("<trans-unit id=\"2\"><source>Save the file</source><target>Enregistrer le fichier</target></trans-unit>", output);
            }
        }

        [Fact]
        public void TheMXliffFilterTurnsItsTextMarkersIntoTagsAndWritesThemBack()
        {
            using (var files = new TempFiles())
            {
                File.WriteAllText(files.Input, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                    "<xliff xmlns=\"urn:oasis:names:tc:xliff:document:1.2\" xmlns:m=\"http://www.memsource.com/mxlf/2.0\" version=\"1.2\"><file original=\"a.docx\" source-language=\"en\" target-language=\"de\"><body>\n" +
                    "<group id=\"0\"><trans-unit id=\"t1\" m:confirmed=\"1\" m:gross-score=\"1.0\" m:trans-origin=\"tm\"><source>Press {b>Save&lt;b} now.</source><target>Drücken Sie {b>Speichern&lt;b} jetzt.</target></trans-unit></group>\n" +
                    "<group id=\"1\"><trans-unit id=\"t2\" m:confirmed=\"0\"><source>Next</source><target></target></trans-unit></group>\n" +
                    "</body></file></xliff>", new UTF8Encoding(false));

                var container = new MXliffRegistry().Configure();
                var units = XmlConversion.ParseWith(new MXliffParser(container, new MXliffParserMessageBusConfiguration(container)), files.Input);

                var translated = units[0].SegmentPairs.Single();
                var bold = (ITagPair)translated.Target[1];
                Assert.Equal("Speichern", bold.Single().ToString());
                Assert.Equal("b", bold.StartTagProperties.GetMetaData("OriginalTagText"));
                Assert.Equal(ConfirmationLevel.Translated, translated.Properties.ConfirmationLevel);
                Assert.Equal(100, translated.Properties.TranslationOrigin.MatchPercent);

                Translate(units[1], "Weiter");
                container = new MXliffRegistry().Configure();
                XmlConversion.WriteWith(new MXliffWriter(container, new MXliffWriterMessageBussConfiguration(container)), files, units);

                var output = File.ReadAllText(files.Output);
                Assert.Contains("<target>Drücken Sie {b&gt;Speichern&lt;b} jetzt.</target>", output);
                Assert.Contains("<source>Next</source><target>Weiter</target>", output);
            }
        }

        [Fact]
        public void TheXliff2FilterReadsSegmentsWithTheirStatesAndWritesTranslationsIntoTheirTargets()
        {
            using (var files = new TempFiles())
            {
                File.WriteAllText(files.Input, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                    "<xliff xmlns=\"urn:oasis:names:tc:xliff:document:2.0\" version=\"2.0\" srcLang=\"en-US\" trgLang=\"fr-FR\"><file id=\"f1\">\n" +
                    "<unit id=\"u1\"><segment id=\"s1\" state=\"translated\"><source>Save <pc id=\"1\">all</pc> files</source><target>Enregistrer <pc id=\"1\">tous</pc> les fichiers</target></segment>" +
                    "<ignorable><source> </source></ignorable><segment id=\"s2\"><source>Now.</source></segment></unit>\n" +
                    "</file></xliff>", new UTF8Encoding(false));

                var units = XmlConversion.ParseWith(Xliff2Registry.Configure().Resolve<IBilingualParser>(), files.Input);

                var pairs = units.Single().SegmentPairs.ToList();
                Assert.Equal("Enregistrer <pc id=\"1\">tous</pc> les fichiers", pairs[0].Target.ToString());
                Assert.Equal(ConfirmationLevel.Translated, pairs[0].Properties.ConfirmationLevel);
                Assert.Equal(ConfirmationLevel.Unspecified, pairs[1].Properties.ConfirmationLevel);

                pairs[1].Target.Add(Factory.CreateText(Factory.PropertiesFactory.CreateTextProperties("Maintenant.")));
                pairs[1].Properties.ConfirmationLevel = ConfirmationLevel.Translated;
                XmlConversion.WriteWith((Garletor.FileTypeSupport.Filters.Xliff2.Writer.Writer)Xliff2Registry.Configure().Resolve<IBilingualWriter>(), files, units);

                var output = File.ReadAllText(files.Output);
                Assert.Contains("<target>Enregistrer <pc id=\"1\">tous</pc> les fichiers</target>", output);
                Assert.Matches("<segment id=\"s2\" state=\"translated\">\\s*<source>Now.</source>\\s*<target>Maintenant.</target>", output);
            }
        }

        [Fact]
        public void TheMemoQFilterMapsItsStatusesBothWaysAndWritesItsUnitsStatusFromTheTranslation()
        {
            using (var files = new TempFiles())
            {
                File.WriteAllText(files.Input, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
                    "<xliff version=\"1.2\" xmlns=\"urn:oasis:names:tc:xliff:document:1.2\" xmlns:mq=\"MQXliff\"><file original=\"a.docx\" source-language=\"en-US\" target-language=\"de-DE\"><body>\n" +
                    "<trans-unit id=\"1\" mq:status=\"ManuallyConfirmed\" mq:percent=\"100\"><source>Hello <bpt id=\"1\">{}</bpt>world<ept id=\"1\">{}</ept></source><target>Hallo <bpt id=\"1\">{}</bpt>Welt<ept id=\"1\">{}</ept></target></trans-unit>\n" +
                    "<trans-unit id=\"2\" mq:status=\"NotStarted\"><source>Goodbye</source><target></target></trans-unit>\n" +
                    "</body></file></xliff>", new UTF8Encoding(false));
                var settings = Garletor.Core.Settings.SettingsUtil.CreateSettingsBundle();
                const string configurationId = "MemoQ v 1.0.0.0";

                var container = new MemoQRegistry().Configure();
                var units = XmlConversion.ParseWith(new MemoQParser(container, new MemoQParserMessageBusConfiguration(container)), files.Input, settings, configurationId);

                var translated = units[0].SegmentPairs.Single();
                Assert.IsAssignableFrom<ITagPair>(translated.Target[1]);
                Assert.Equal(ConfirmationLevel.Translated, translated.Properties.ConfirmationLevel);
                Assert.Equal(100, translated.Properties.TranslationOrigin.MatchPercent);

                Translate(units[1], "Auf Wiedersehen");
                container = new MemoQRegistry().Configure();
                var writer = new MemoQWriter(container, new MemoQWriterMessageBusConfiguration(container));
                writer.InitializeSettings(settings, configurationId);
                XmlConversion.WriteWith(writer, files, units);

                var output = File.ReadAllText(files.Output);
                Assert.Contains("<target>Hallo <bpt id=\"1\">{}</bpt>Welt<ept id=\"1\">{}</ept></target>", output);
                Assert.Matches("<trans-unit id=\"2\" mq:status=\"NotStarted\"[^>]*><source>Goodbye</source><target>Auf Wiedersehen</target>", output);
            }
        }

        [Fact]
        public void EachXliffSnifferTakesItsOwnFlavourOnly()
        {
            using (var files = new TempFiles())
            {
                var fileService = new FileService();
                var xliff = new Sniffer(fileService, new OutputAdapter(fileService));
                var mxliff = new MxliffSniffer(fileService, new OutputAdapter(fileService));
                var xliff2 = Xliff2Registry.Configure().Resolve<INativeFileSniffer>();

                File.WriteAllText(files.Input, "<xliff version=\"1.2\" xmlns=\"urn:oasis:names:tc:xliff:document:1.2\"><file source-language=\"en-US\" target-language=\"de-DE\"/></xliff>");
                var sniffInfo = xliff.Sniff(files.Input, null, null, null, null);
                Assert.True(sniffInfo.IsSupported);
                Assert.Equal("de-DE", sniffInfo.DetectedTargetLanguage.First.IsoAbbreviation);
                Assert.False(mxliff.Sniff(files.Input, null, null, null, null).IsSupported);
                Assert.False(xliff2.Sniff(files.Input, null, null, null, null).IsSupported);

                File.WriteAllText(files.Input, "<xliff version=\"1.2\" xmlns=\"urn:oasis:names:tc:xliff:document:1.2\" xmlns:m=\"http://www.memsource.com/mxlf/2.0\"><file/></xliff>");
                Assert.True(mxliff.Sniff(files.Input, null, null, null, null).IsSupported);

                File.WriteAllText(files.Input, "<xliff version=\"2.0\" xmlns=\"urn:oasis:names:tc:xliff:document:2.0\" srcLang=\"en\"><file id=\"f\"/></xliff>");
                Assert.False(xliff.Sniff(files.Input, null, null, null, null).IsSupported);
                Assert.True(xliff2.Sniff(files.Input, null, null, null, null).IsSupported);

                File.WriteAllText(files.Input, "<xliff version=\"1.2\" xmlns:garletor=\"http://garletor.com/FileTypes/GarletorXliff/1.0\"><file/></xliff>");
                Assert.False(xliff.Sniff(files.Input, null, null, null, null).IsSupported);
            }
        }

        /// <summary>
        /// Makes the unsegmented unit one segment pair, as segmentation in the editor does, and puts
        /// the translation in its target.
        /// </summary>
        static void Translate(IParagraphUnit unit, string translation)
        {
            var properties = Factory.CreateSegmentPairProperties();
            properties.Id = new SegmentId("2");
            var source = Factory.CreateSegment(properties);
            unit.Source.MoveAllItemsTo(source);
            unit.Source.Add(source);
            var target = Factory.CreateSegment(properties);
            target.Add(Factory.CreateText(Factory.PropertiesFactory.CreateTextProperties(translation)));
            unit.Target.Clear();
            unit.Target.Add(target);
        }
    }
}
