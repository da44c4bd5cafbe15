/*
 * Round-trips a BCM cloud document through the program's bilingual file format and checks what
 * survives. It then checks how details are copied between two BCM documents of the same content.
 * CreateDocument builds the one-file, one-unit document that every test starts from, and the
 * constructor first registers the plug-ins so the bilingual file type can be found. The round-trip
 * test writes a file, reads it back flat, reads it again over an existing document, then writes a
 * merge with that file as source. The copy test goes through partial serializers by way of Copy
 * and Serializer.
 */
using System;
using System.IO;
using System.Linq;
using Garletor.Core.Bcm.BcmConverters;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.PartialSerialization;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.PluginFramework;
using Garletor.Tests;
using Garletor.FileTypeSupport.Framework.Integration;
using Xunit;
using BcmFile = Garletor.Core.Bcm.BcmModel.File;
using Segment = Garletor.Core.Bcm.BcmModel.Segment;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The BCM converters (101): a cloud document written as the program's bilingual file and read back keeps its
    /// paragraph units, segments, tags and confirmation levels; read over the document it came from, the file's
    /// translation goes into that document, whose ids stay.
    /// </summary>
    public class BcmConverterTests
    {
        /// <summary>
        /// DefaultPluginRegistry is static, so each test instance sets the same process-wide
        /// registry before it runs.
        /// </summary>
        public BcmConverterTests()
        {
            // The program's bilingual file type is made from the plug-ins the build declares in bin/Plugins.
            PluginManager.DefaultPluginRegistry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));
        }

        /// <summary>
        /// The file holds one tag pair definition and one placeholder definition, each with id 1,
        /// and a single unit pu-1. That unit's source is a bold Hello, a plain world and a
        /// placeholder numbered 2. The target segment shares number 1 with the source and carries
        /// the given level and an interactive origin; a null target leaves it with no text.
        /// </summary>
        internal static Document CreateDocument(string target, ConfirmationLevel level)
        {
            var file = new BcmFile("f1") { OriginalFileName = "a.docx", FileTypeDefinitionId = "No Such Type v 1.0.0.0" };
            file.Skeleton.TagPairDefinitions.Add(new TagPairDefinition(1, "<b>", "</b>") { StartTagDisplayText = "b", EndTagDisplayText = "/b" });
            file.Skeleton.PlaceholderTagDefinitions.Add(new PlaceholderTagDefinition(1) { TagContent = "<br/>", DisplayText = "br" });
            var source = new Paragraph();
            var sourceSegment = new Segment("1");
            var bold = new TagPair("t1", 1) { TagNumber = "1" };
            bold.Add(new TextMarkup("Hello"));
            sourceSegment.Add(bold);
            sourceSegment.Add(new TextMarkup(" world"));
            sourceSegment.Add(new PlaceholderTag("p1", 1) { TagNumber = "2" });
            source.Add(sourceSegment);
            var targetParagraph = new Paragraph();
            var targetSegment = new Segment("1") { ConfirmationLevel = level, TranslationOrigin = new Garletor.Core.Bcm.BcmModel.TranslationOrigin { OriginType = "interactive", CreatedBy = "5f1a5f1a5f1a5f1a5f1a5f1a" } };
            if (target != null)
            {
                targetSegment.Add(new TextMarkup(target));
            }
            targetParagraph.Add(targetSegment);
            file.ParagraphUnits.Add(new ParagraphUnit("pu-1", source, targetParagraph));
            return new Document("a.docx", "en-US", "de-DE", new[] { file });
        }

        [Fact]
        public void A_document_written_as_a_bilingual_file_reads_back_and_updates_the_document_it_came_from()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                string sdlxliff = Path.Combine(folder, "a.docx.sdlxliff");
                // The default bilingual type is added to the manager so the converter can write
                // that format.
                var manager = new PocoFilterManager(false);
                manager.AddFileTypeDefinition(manager.DefaultBilingualFileTypeDefinition);
                var converter = BcmToFileConverter.CreateAsync(CreateDocument("Hallo Welt", ConfirmationLevel.Translated), sdlxliff, null, manager, null,
                    LanguageRegistryApi.Instance.CultureMetadataManager).Result;
                converter.Convert();

                // GenerateFlatFormat reads the file back in flat form. The call also returns the
                // dependency files, among them the contexts file checked below.
                var (read, dependencies) = new FileToBcmConverter(sdlxliff, LanguageRegistryApi.Instance.CultureMetadataManager) { GenerateFlatFormat = true }
                    .ConvertToBcmDocumentAndDependenciesAsync(1024).Result;
                Assert.Equal("de-DE", read.TargetLanguageCode);
                ParagraphUnit unit = read.Files.Single().ParagraphUnits.Single();
                Assert.Equal("pu-1", unit.Id);
                // ToString gives the text alone, so dropping the bold tags and the placeholder
                // leaves Hello world.
                Assert.Equal("Hello world", unit.Source.ToString());
                Segment target = unit.Target.AllSubItems.OfType<Segment>().Single();
                Assert.Equal(("1", "Hallo Welt", ConfirmationLevel.Translated), (target.SegmentNumber, target.ToString(), target.ConfirmationLevel));
                // The target keeps its origin's creator through the file.
                Assert.Equal("5f1a5f1a5f1a5f1a5f1a5f1a", target.TranslationOrigin.CreatedBy);
                TagPair bold = unit.Source.AllSubItems.OfType<TagPair>().Single();
                // The tag pair and the placeholder keep their definitions' content from the
                // skeleton.
                Assert.Equal(("<b>", "</b>", "Hello"), (bold.Definition.StartTagContent, bold.Definition.EndTagContent, bold.ToString()));
                Assert.Equal("<br/>", unit.Source.AllSubItems.OfType<PlaceholderTag>().Single().Definition.TagContent);
                Assert.Contains(dependencies, d => d.Id == FileToBcmConverter.ContextsDependencyFileId);

                // Read over an untranslated document of other ids: the document keeps its ids and takes the translation.
                Document original = CreateDocument(null, ConfirmationLevel.Unspecified);
                original.Id = "doc-7";
                Document updated = new FileToBcmConverter(sdlxliff, LanguageRegistryApi.Instance.CultureMetadataManager, new CultureCode("en-US"), new CultureCode("de-DE"))
                    .ConvertToBcmDocumentAndUpdateAsync(original).Result;
                // The update writes into the given document and returns that same instance.
                Assert.Same(original, updated);
                Segment updatedTarget = updated.Files.Single().ParagraphUnits.Single().Target.AllSubItems.OfType<Segment>().Single();
                Assert.Equal(("Hallo Welt", ConfirmationLevel.Translated), (updatedTarget.ToString(), updatedTarget.ConfirmationLevel));
                Assert.Equal("doc-7", updated.Id);

                // Written with the source bilingual file as its source, the file keeps the source's units and takes the targets.
                string merged = Path.Combine(folder, "b.docx.sdlxliff");
                // Here the written file is the source and merged is the output. The document's one
                // unit is matched into it, hence a merged count of one, and its approved target
                // replaces the earlier one.
                var mergeConverter = BcmToFileConverter.CreateAsync(CreateDocument("Guten Tag", ConfirmationLevel.ApprovedTranslation), sdlxliff, merged, manager,
                    LanguageRegistryApi.Instance.CultureMetadataManager).Result;
                mergeConverter.Convert();
                Assert.Equal(1, mergeConverter.MergedParagraphUnitCount);
                // A plain converter reads the merged file back and finds the new target text and
                // level.
                Segment mergedTarget = new FileToBcmConverter(merged, LanguageRegistryApi.Instance.CultureMetadataManager).ConvertToBcmDocumentAndDependenciesAsync(1024).Result
                    .Item1.Files.Single().ParagraphUnits.Single().Target.AllSubItems.OfType<Segment>().Single();
                Assert.Equal(("Guten Tag", ConfirmationLevel.ApprovedTranslation), (mergedTarget.ToString(), mergedTarget.ConfirmationLevel));
            }
            finally
            {
                // The temporary folder is removed even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void A_document_made_again_takes_the_original_units_ids_where_their_source_is_the_same()
        {
            // All three documents start alike: again differs only by unit id, and other differs by
            // id and an empty source.
            Document original = CreateDocument("Hallo Welt", ConfirmationLevel.Translated);
            original.Files[0].ParagraphUnits[0].ContextList.Add(4);
            Document again = CreateDocument("Hallo Welt", ConfirmationLevel.Translated);
            again.Files[0].ParagraphUnits[0].Id = "new-id";
            Document other = CreateDocument("Hallo Welt", ConfirmationLevel.Translated);
            other.Files[0].ParagraphUnits[0].Id = "other-id";
            other.Files[0].ParagraphUnits[0].Source = new Paragraph();

            // The source is the same, so the copy restores the original unit id pu-1 and its
            // context list.
            Assert.Equal("pu-1", Copy(original, again).Files[0].ParagraphUnits[0].Id);
            Assert.Equal(new[] { 4 }, Copy(original, again).Files[0].ParagraphUnits[0].ContextList);
            // The source differs, so the unit keeps its own id; matching depends on the source
            // content.
            Assert.Equal("other-id", Copy(original, other).Files[0].ParagraphUnits[0].Id);
        }

        /// <summary>
        /// Copies details from the original's serializer into the other's, then saves that one as
        /// JSON and parses it into a new document. The documents passed in are only read through
        /// their serialized text, so each call starts afresh.
        /// </summary>
        private static Document Copy(Document original, Document again)
        {
            using (IPartialBcmSerializer originalSerializer = Serializer(original))
            using (IPartialBcmSerializer againSerializer = Serializer(again))
            {
                BcmDocumentDetailsCopier.CheckAndCopyDetails(originalSerializer, againSerializer);
                var writer = new StringWriter();
                againSerializer.SaveAsJson(writer);
                return Document.DeserializeFromString(writer.ToString(), true);
            }
        }

        private static IPartialBcmSerializer Serializer(Document document)
        {
            // Each serializer works on a UTF-8 copy of the document's JSON.
            var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(document.SerializeToString()));
            return new PartialBcmSerializerFactory().CreateSerializer(stream, false);
        }
    }
}
