/*
 * Tests for the file type manager, using the file types declared by the build's plug-ins. Each
 * test gets a fresh temporary folder for its input and output files, and the constructor swaps in
 * the default plug-in registry before any manager is built. The tests cover detecting the type of
 * sample files, a native file's round trip through a bilingual document, file types added from a
 * serialized settings bundle, and a bilingual document written with the default bilingual writer
 * and then read back. The Units processor collects the file properties and paragraph units that a
 * converter passes through, so the tests can assert on them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using Garletor.Core.Bcm.BcmConverters.Helpers;
using Garletor.Core.Globalization;
using Garletor.Core.PluginFramework;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.GenericDelimited;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Integration;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Tests;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    /// <summary>
    /// The framework's file type manager over the file types the build's plug-ins declare in bin/Plugins.
    /// </summary>
    public class FileTypeManagerTests : IDisposable
    {
        /// <summary>
        /// The GUID gives every test class instance its own folder; xUnit makes a new instance for
        /// each test, so files written by one test never meet another's.
        /// </summary>
        readonly string _folder = Path.Combine(Path.GetTempPath(), "filetypes-" + Guid.NewGuid().ToString("N"));

        public FileTypeManagerTests()
        {
            Directory.CreateDirectory(_folder);
            // DefaultPluginRegistry is static, so it has to be set here, before any
            // PocoFilterManager is made in a test.
            PluginManager.DefaultPluginRegistry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));
        }

        /// <summary>
        /// The recursive delete also removes the output subfolder and the bilingual files that the
        /// tests write.
        /// </summary>
        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>
        /// Overwrites any file of the same name and returns the full path, which the detection test
        /// uses as a dictionary key.
        /// </summary>
        string Write(string name, string text)
        {
            var path = Path.Combine(_folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Records each file's properties and each paragraph unit, then calls the base method so
        /// the content still moves on along the processor chain.
        /// </summary>
        class Units : AbstractBilingualContentProcessor
        {
            public readonly List<IFileProperties> Files = new List<IFileProperties>();
            public readonly List<IParagraphUnit> All = new List<IParagraphUnit>();
            public override void SetFileProperties(IFileProperties fileInfo) { Files.Add(fileInfo); base.SetFileProperties(fileInfo); }
            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit) { All.Add(paragraphUnit); base.ProcessParagraphUnit(paragraphUnit); }
        }

        [Fact]
        public void EachFilterIsOfferedForItsOwnFile()
        {
            // Builds a minimal ODT package by hand: a zip with the OpenDocument text mimetype
            // entry and an empty office document-content element.
            var odt = Path.Combine(_folder, "a.odt");
            using (var zip = ZipFile.Open(odt, ZipArchiveMode.Create))
            {
                using (var writer = new StreamWriter(zip.CreateEntry("mimetype").Open()))
                    writer.Write("application/vnd.oasis.opendocument.text");
                using (var writer = new StreamWriter(zip.CreateEntry("content.xml").Open()))
                    writer.Write("<office:document-content xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\"/>");
            }
            // Maps each sample file's path to the definition id it should match. The two .txt
            // files differ only in content: tab-separated pairs should go to Tab Delimited, while
            // plain paragraphs should go to RegEx.
            var files = new Dictionary<string, string>
            {
                [Write("a.json", "{\"a\": \"Hello\"}")] = "Json v 1.0.0.0",
                [Write("a.txt", "Hello\n\nWorld\n")] = "RegEx v 1.0.0.0",
                [Write("b.txt", "a\tHallo\nb\tWelt\n")] = "Tab Delimited v 1.0.0.0",
                [Write("a.yaml", "a: Hello\n")] = "YAML v 1.0.0.0",
                [Write("a.csv", "a,Hello\nb,World\n")] = "CSV v 1.0.0.0",
                [Write("a.xml", "<?xml version=\"1.0\"?><doc><p>Hello</p></doc>")] = "XML: Any v 2.0.0.0",
                // A type whose sniffer looks for its own documents comes before the generic XML types.
                [Write("b.xml", "<?xml version=\"1.0\"?><topic id=\"t\"><title>Hello</title></topic>")] = "XML: DITA 1.3 v 2.0.0.0",
                [Write("a.po", "msgid \"Hello\"\nmsgstr \"\"\n")] = "PO files v 1.0.0.0",
                [Write("a.srt", "1\n00:00:01,000 --> 00:00:02,000\nHello\n")] = "Subtitles",
                [odt] = "Odt 1.0.0.0",
            };

            // With true the manager offers the plug-in file types; with false it starts empty, as
            // the settings file tests show when only the types they add are listed.
            var manager = new PocoFilterManager(true);

            foreach (var file in files)
            {
                // First is the matched definition; the file name is the assertion message, so a
                // failure shows which sample had no match.
                var match = manager.GetBestMatchingFileTypeDefinition(file.Key, null);
                Assert.True(match != null, Path.GetFileName(file.Key));
                Assert.Equal(file.Value, match.First.FileTypeInformation.FileTypeDefinitionId.Id);
            }
            // A file whose extension and content fit no type gives null rather than a definition.
            Assert.Null(manager.GetBestMatchingFileTypeDefinition(Write("a.unknown", "Hello"), null));
        }

        /// <summary>Puts "(de) " before the source text of each paragraph without a translation.</summary>
        class Translate : AbstractBilingualContentProcessor
        {
            /// <summary>
            /// Only content paragraphs with no target get a translation: the target becomes the
            /// text "(de) " followed by clones of the source items, so the source items are not put
            /// into the target themselves. Structure units and units that already have a target
            /// pass through unchanged.
            /// </summary>
            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
            {
                if (!paragraphUnit.IsStructure && paragraphUnit.Target.Count == 0)
                {
                    paragraphUnit.Target.Add(ItemFactory.CreateText(ItemFactory.PropertiesFactory.CreateTextProperties("(de) ")));
                    foreach (var item in paragraphUnit.Source)
                    {
                        paragraphUnit.Target.Add((IAbstractMarkupData)item.Clone());
                    }
                }
                base.ProcessParagraphUnit(paragraphUnit);
            }
        }

        /// <summary>
        /// A file of a native file type (the regular expression text type) goes through its native parser into a
        /// bilingual document and back through its native writer: the text between paragraphs and the line breaks in
        /// them come back as they were, each paragraph as its translation.
        /// </summary>
        [Fact]
        public void ANativeFileGoesToABilingualDocumentAndBackThroughItsParserAndWriter()
        {
            // Uses CRLF line breaks, a blank line between paragraphs, two leading spaces before
            // the second paragraph, and a line break inside it, all of which must come back
            // unchanged.
            var native = Write("a.txt", "Hello there.\r\n\r\n  Second paragraph,\r\nits second line.\r\n");
            var bilingual = native + ".sdlxliff";
            var output = Path.Combine(_folder, "out");
            var manager = new PocoFilterManager(true);

            // Parse runs the conversion to a German bilingual file; the converter back to native
            // then gets Translate as a bilingual processor, so targets are filled in before the
            // native writer sees them.
            manager.GetConverterToDefaultBilingual(new[] { native }, bilingual, new Language("de-DE"), null, null).Parse();
            var toNative = manager.GetConverterToNative(bilingual, output, null);
            toNative.AddBilingualProcessor(new Translate());
            toNative.Parse();

            // Each paragraph gets "(de) " at its start. The two spaces and the blank line stay
            // outside the paragraphs, and the inner line break stays inside the second one.
            Assert.Equal("(de) Hello there.\r\n\r\n  (de) Second paragraph,\r\nits second line.\r\n", File.ReadAllText(Path.Combine(output, "a.txt")));
        }

        /// <summary>
        /// A file type made from the delimited text template, as a settings file keeps it (101 reads it into the
        /// manager): its profile names it and its pattern, and its settings reach the sniffer and the parser.
        /// </summary>
        [Fact]
        public void AFileTypeKeptInASettingsFileReadsItsFilesWithItsSettings()
        {
            // The same id names the settings group, the profile and the definition that the
            // manager should register.
            const string id = "Semicolon Text v 1.0.0.0";
            var bundle = SettingsUtil.CreateSettingsBundle();
            var group = bundle.GetSettingsGroup(id);
            // The component builder id names the delimited text type that this file type is built
            // from.
            group.GetSetting<string>("FileTypeConfiguration_ComponentBuilderId").Value = "Delimited Text v 2.0.0.0";
            group.GetSetting<string>("FileTypeConfiguration_ProfileData").Value =
                new FileTypeProfile { FileTypeDefinitionId = id, FileTypeName = "Semicolon text", FileDialogWildcardExpression = "*.scsv" }.ToXml();
            // Saves a semicolon delimiter into the same group, so the sniffer and parser of the
            // new type read it.
            new GeneralSettings { DelimiterType = DelimiterType.OtherDelimiter, OtherDelimiter = ";" }.SaveToSettingsBundle(bundle, id);
            var settingsFile = Path.Combine(_folder, "types.settings");
            using (var writer = XmlWriter.Create(settingsFile))
            {
                SettingsUtil.SerializeSettingsBundle(writer, bundle);
            }
            var manager = new PocoFilterManager(false);

            // Reads the serialized bundle back and registers a file type for each group that
            // carries a builder id and a profile.
            FileTypeManagerHelper.AddFileTypeBasedOnSettingsAndProfiles(manager, settingsFile);

            var file = Write("a.scsv", "one;Eins\ntwo;Zwei\n");
            Assert.Equal(id, manager.GetBestMatchingFileTypeDefinition(file, null).First.FileTypeInformation.FileTypeDefinitionId.Id);
            var units = new Units();
            var converter = manager.GetConverter(file, null);
            converter.AddBilingualProcessor(units);
            converter.Parse();
            // Each line of the file is expected to give one segment pair, whose string form shows
            // its two fields separated by a tab.
            Assert.Equal(new[] { "one\tEins", "two\tZwei" }, units.All.SelectMany(u => u.SegmentPairs).Select(pair => pair.ToString()));
        }

        /// <summary>
        /// Two file types in one settings file, each profile kept as a FileTypeInformation element: each type is
        /// registered with its own profile, not with the first one in the file.
        /// </summary>
        [Fact]
        public void EachFileTypeInASettingsFileGetsItsOwnProfile()
        {
            var ids = new[] { "Semicolon Text v 1.0.0.0", "Pipe Text v 1.0.0.0" };
            var bundle = SettingsUtil.CreateSettingsBundle();
            foreach (var id in ids)
            {
                var group = bundle.GetSettingsGroup(id);
                group.GetSetting<string>("FileTypeConfiguration_ComponentBuilderId").Value = "Delimited Text v 2.0.0.0";
                // Here the profile is stored as a typed FileTypeProfile setting rather than as an
                // XML string, as the previous test does.
                group.GetSetting<FileTypeProfile>("FileTypeConfiguration_ProfileData").Value = new FileTypeProfile { FileTypeDefinitionId = id, FileTypeName = id };
            }
            var settingsFile = Path.Combine(_folder, "types.settings");
            using (var writer = XmlWriter.Create(settingsFile))
            {
                SettingsUtil.SerializeSettingsBundle(writer, bundle);
            }
            var manager = new PocoFilterManager(false);

            FileTypeManagerHelper.AddFileTypeBasedOnSettingsAndProfiles(manager, settingsFile);

            // The definitions must be exactly the two ids, in the order of the settings file, each
            // with its own profile.
            Assert.Equal(ids, manager.FileTypeDefinitions.Select(d => d.FileTypeInformation.FileTypeDefinitionId.Id));
        }

        [Fact]
        public void ABilingualDocumentWrittenAndReadBackHoldsTheSameContent()
        {
            // Builds a document by hand that covers file metadata and comments, a structure unit,
            // a unit with a context and a comment, a confirmed and a draft segment, a tag pair
            // with metadata, locked content and a comment marker. It is then written to the
            // bilingual format and read back.
            var items = new Framework.Bilingual.DocumentItemFactory();
            var properties = items.PropertiesFactory;
            var document = items.CreateDocumentProperties();
            document.SourceLanguage = new Language("en-US");
            document.TargetLanguage = new Language("de-DE");
            var file = items.CreateFileProperties();
            file.FileConversionProperties.OriginalFilePath = Write("a.txt", "Hello");
            file.FileConversionProperties.FileTypeDefinitionId = new Framework.FileTypeDefinitionId("RegEx v 1.0.0.0");
            file.FileConversionProperties.SetMetaData("LineBreakType", "\r\n");
            file.Comments = properties.CreateCommentProperties();
            file.Comments.Add(properties.CreateComment("About the file", "Ann", Severity.Low));

            // A structure unit holding only a line break placeholder, as text-type filters use for
            // the text between paragraphs.
            var structure = items.CreateParagraphUnit(LockTypeFlags.Structure);
            structure.Source.Add(items.CreatePlaceholderTag(properties.CreatePlaceholderTagProperties("\r\n\r\n")));
            var unit = items.CreateParagraphUnit(LockTypeFlags.Unlocked);
            unit.Properties.Contexts = properties.CreateContextProperties();
            unit.Properties.Contexts.Contexts.Add(properties.CreateContextInfo("Heading"));
            unit.Properties.Comments = properties.CreateCommentProperties();
            unit.Properties.Comments.Add(properties.CreateComment("Check <this> & that", "Bob", Severity.High));
            // The second segment has a null target text, so its target segment stays empty and
            // keeps the Draft level.
            foreach (var (id, level, sourceText, targetText) in new[] { ("1", ConfirmationLevel.Translated, "Read the ", "Lies das "), ("2", ConfirmationLevel.Draft, "Then sign.", null) })
            {
                // One properties object serves both the source and the target segment; after
                // reading back, the test checks that they again share one instance.
                var segmentProperties = items.CreateSegmentPairProperties();
                segmentProperties.Id = new SegmentId(id);
                segmentProperties.ConfirmationLevel = level;
                segmentProperties.TranslationOrigin = items.CreateTranslationOrigin();
                segmentProperties.TranslationOrigin.OriginType = "tm";
                segmentProperties.TranslationOrigin.MatchPercent = 95;
                var source = items.CreateSegment(segmentProperties);
                source.Add(items.CreateText(properties.CreateTextProperties(sourceText)));
                var target = items.CreateSegment(segmentProperties);
                if (targetText != null)
                {
                    target.Add(items.CreateText(properties.CreateTextProperties(targetText)));
                }
                unit.Source.Add(source);
                unit.Target.Add(target);
            }
            var bold = properties.CreateStartTagProperties("<b>");
            bold.TagId = new TagId("7");
            bold.DisplayText = "b";
            bold.SetMetaData("style", "strong");
            var tagPair = items.CreateTagPair(bold, properties.CreateEndTagProperties("</b>"));
            // "\b" is a backspace control character, so the round trip must also keep a character
            // that is not printable.
            tagPair.Add(items.CreateText(properties.CreateTextProperties("manual\b")));
            // The tag pair and the locked content go after the text of the first source segment.
            var source1 = (ISegment)unit.Source[0];
            source1.Add(tagPair);
            var locked = items.CreateLockedContent(properties.CreateLockedContentProperties(LockTypeFlags.Manual));
            locked.Content.Add(items.CreateText(properties.CreateTextProperties("v2")));
            source1.Add(locked);
            var comment = properties.CreateCommentProperties();
            comment.Add(properties.CreateComment("Unclear", "Ann", Severity.Medium));
            var marker = items.CreateCommentMarker(comment);
            // The comment marker in the first target segment wraps a placeholder, so both the
            // comment and the marked content must survive.
            marker.Add(items.CreatePlaceholderTag(properties.CreatePlaceholderTagProperties("<br/>")));
            ((ISegment)unit.Target[0]).Add(marker);

            var manager = new PocoFilterManager(true);
            var path = Path.Combine(_folder, "a.txt.sdlxliff");
            // Takes the writer from the default bilingual file type and drives it by hand in the
            // order Initialize, SetFileProperties, paragraph units, FileComplete, Complete; the
            // using block disposes it afterwards.
            var writer = manager.DefaultBilingualFileTypeDefinition.BuildBilingualDocumentGenerator().Writer;
            writer.OutputFilePath = path;
            using (writer)
            {
                writer.Initialize(document);
                writer.SetFileProperties(file);
                writer.ProcessParagraphUnit(structure);
                writer.ProcessParagraphUnit(unit);
                writer.FileComplete();
                writer.Complete();
            }

            var units = new Units();
            // GetConverter detects the .sdlxliff file as a bilingual document and parses it back
            // through Units.
            var converter = manager.GetConverter(path, null);
            converter.AddBilingualProcessor(units);
            converter.Parse();

            // Paragraph unit ids and their order must be kept, with the structure unit first.
            Assert.Equal(new[] { structure.Properties.ParagraphUnitId, unit.Properties.ParagraphUnitId }, units.All.Select(u => u.Properties.ParagraphUnitId));
            Assert.True(units.All[0].IsStructure);
            Assert.Equal("\r\n\r\n", ((IPlaceholderTag)units.All[0].Source[0]).Properties.TagContent);
            var read = units.All[1];
            Assert.Equal(unit.SegmentPairs.Select(p => p.ToString()), read.SegmentPairs.Select(p => p.ToString()));
            Assert.Equal("Translated Draft", string.Join(" ", read.SegmentPairs.Select(p => p.Properties.ConfirmationLevel)));
            Assert.Same(read.SegmentPairs.First().Source.Properties, read.SegmentPairs.First().Target.Properties);
            Assert.Equal(95, read.SegmentPairs.First().Properties.TranslationOrigin.MatchPercent);
            // Equal compares the full source and target content, including the nested tag pair,
            // locked content and comment marker.
            Assert.Equal(unit.Source, read.Source);
            Assert.Equal(unit.Target, read.Target);
            var readTag = read.Source.AllSubItems.OfType<ITagPair>().Single();
            // The read start tag must equal the original, including its tag id "7", display text
            // "b" and style metadata.
            Assert.Equal(bold, readTag.StartTagProperties);
            Assert.Equal(LockTypeFlags.Manual, read.Source.AllSubItems.OfType<ILockedContent>().Single().Properties.LockType);
            Assert.Equal("Unclear", read.Target.AllSubItems.OfType<ICommentMarker>().Single().Comments.GetItem(0).Text);
            Assert.Equal("Check <this> & that", read.Properties.Comments.GetItem(0).Text);
            Assert.Equal("Heading", read.Properties.Contexts.Contexts.Single().ContextType);
            var readFile = units.Files.Single();
            Assert.Equal("RegEx v 1.0.0.0", readFile.FileConversionProperties.FileTypeDefinitionId.Id);
            Assert.Equal("\r\n", readFile.FileConversionProperties.GetMetaData("LineBreakType"));
            Assert.Equal("About the file", readFile.Comments.GetItem(0).Text);
        }
    }
}
