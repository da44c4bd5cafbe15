/*
 * Exercises the BCM document model on a small two-file document: the tests round-trip it through
 * JSON, edit it through a partial serializer, and validate it, while a separate test normalizes
 * revisions in a standalone paragraph. Unit pairs a source segment holding text with an empty
 * target segment of the same number, and TwoFileDocument builds on it. Each test builds its own
 * document, so no state is shared between them.
 */
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Common;
using Garletor.Core.Bcm.BcmModel.PartialSerialization;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.Core.Bcm.BcmValidation;
using Garletor.Core.Bcm.Model.Extensions.Operations;
using Xunit;
using File = Garletor.Core.Bcm.BcmModel.File;

namespace Garletor.FileTypeSupport.Tests
{
    public class BcmTests
    {
        static ParagraphUnit Unit(string id, string text, string segmentNumber = "1")
        {
            var source = new Paragraph();
            var segment = new Segment(segmentNumber);
            segment.Add(new TextMarkup(text));
            source.Add(segment);
            var target = new Paragraph();
            target.Add(new Segment(segmentNumber));
            return new ParagraphUnit(id, source, target);
        }

        static Document TwoFileDocument()
        {
            var first = new File("f1");
            // Formatting group 1 and tag pair definition 1 are linked through FormattingGroupId,
            // and the word-stop flag is stored as metadata text; the round-trip test reads both
            // back through IsWordStop and Formatting.
            first.Skeleton.FormattingGroups.Add(new FormattingGroup(1) { Items = { ["Bold"] = "True" } });
            var bold = new TagPairDefinition(1, "<b>", "</b>") { FormattingGroupId = 1 };
            bold.SetMetadata(BcmExtensions.IsWordStopKey, "True");
            first.Skeleton.TagPairDefinitions.Add(bold);
            var unit = Unit("u1", "Hello ");
            // The tag pair refers to definition 1 only by id, so after deserializing, Definition
            // has to resolve that id within file f1.
            var tagPair = new TagPair("t1", 1);
            tagPair.Add(new TextMarkup("world"));
            // The tag pair is appended inside u1's only source segment, so that segment reads
            // "Hello " followed by a bold "world".
            unit.Source.Children.OfType<Segment>().First().Add(tagPair);
            first.ParagraphUnits.Add(unit);
            first.ParagraphUnits.Add(Unit("u2", "Second"));
            var second = new File("f2");
            second.ParagraphUnits.Add(Unit("u3", "Third"));
            return new Document("doc", "en-US", "de-DE", new[] { first, second });
        }

        [Fact]
        public void ADocumentSurvivesJsonWithItsMarkupTypesAndLinks()
        {
            var read = Document.DeserializeFromString(TwoFileDocument().SerializeToString(), true);

            var unit = read.Files[0].ParagraphUnits[0];
            Assert.Same(read.Files[0], unit.ParentFile);
            var tagPair = unit.Source.AllSubItems.OfType<TagPair>().Single();
            Assert.Equal("world", ((TextMarkup)tagPair[0]).Text);
            Assert.Same(unit, tagPair.ParentParagraphUnit);
            Assert.Equal("<b>", tagPair.Definition.StartTagContent);
            Assert.True(tagPair.IsWordStop());
            Assert.False(tagPair.IsSoftBreak());
            // The expected group has id 7 while the stored one has id 1, so this assertion expects
            // formatting equality to compare the items rather than the id.
            Assert.Equal(new FormattingGroup(7) { Items = { ["Bold"] = "True" } }, tagPair.Formatting());
        }

        [Theory]
        [InlineData(100)]
        [InlineData(0)]
        public void APartialSerializerKeepsChangesToItsFilesWhateverWhereItHoldsTheDocument(int limitInMB)
        {
            // Both limits, 100 and 0, run the same checks, and the serialized document is far
            // below 100 MB, so each value of FileSizeLimitInMBForInMemory is exercised.
            var json = Encoding.UTF8.GetBytes(TwoFileDocument().SerializeToString());
            using (var serializer = new PartialBcmSerializerFactory { FileSizeLimitInMBForInMemory = limitInMB }.CreateSerializer(new MemoryStream(json), true))
            {
                Assert.Equal(new[] { "f1", "f2" }, serializer.GetFileIds());
                // The clone is taken before the edit, and the final block uses it to show that it
                // does not see the change.
                var copy = serializer.Clone();
                using (var file = serializer.GetFileSerializer("f1"))
                {
                    Assert.Equal(2, file.GetParagraphUnitCount());
                    // The file comes back without units even though the count above is 2, so the
                    // units are fetched separately by id or index.
                    Assert.Empty(file.GetFileWithoutParagraphUnits().ParagraphUnits);
                    var unit = file.GetSpecificParagraphUnit("u2");
                    unit.Target.Children.OfType<Segment>().Single().Add(new TextMarkup("Zweite"));
                    // The change is handed back through UpdateParagraphUnit before the file
                    // serializer is disposed; the saved JSON below checks that it took effect.
                    file.UpdateParagraphUnit(unit);
                }

                var saved = new StringWriter();
                serializer.SaveAsJson(saved);
                var document = Document.DeserializeFromString(saved.ToString(), true);
                Assert.Equal("Zweite", document.Files[0].ParagraphUnits[1].Target.AllSubItems.OfType<TextMarkup>().Single().Text);
                Assert.Equal("Third", document.Files[1].ParagraphUnits[0].Source.AllSubItems.OfType<TextMarkup>().Single().Text);
                Assert.Single(document.Files[0].ParagraphUnits[0].Source.AllSubItems.OfType<TagPair>());

                using (var file = copy.GetFileSerializer("f1"))
                {
                    // Index 1 is u2, whose target the clone still holds empty, as built by Unit.
                    Assert.Empty(file.GetSpecificParagraphUnit(1).Target.AllSubItems.OfType<TextMarkup>());
                }
                // The copy is not in a using block, so it is disposed explicitly.
                copy.Dispose();
            }
        }

        [Fact]
        public void NormalizingRevisionsAcceptsThem()
        {
            var paragraph = new Paragraph();
            paragraph.Add(new TextMarkup("The "));
            var deleted = new RevisionContainer(RevisionType.Deleted);
            deleted.Add(new TextMarkup("old "));
            paragraph.Add(deleted);
            var inserted = new RevisionContainer(RevisionType.Inserted);
            inserted.Add(new TextMarkup("new "));
            paragraph.Add(inserted);
            paragraph.Add(new TextMarkup("text"));

            // "The " + deleted "old " + inserted "new " + "text" becomes a single run "The new
            // text": the deletion is dropped, the insertion is unwrapped, and the adjacent text is
            // merged.
            paragraph.NormalizeRevisions();

            Assert.Equal("The new text", ((TextMarkup)paragraph.Single()).Text);
        }

        [Fact]
        public void TheValidatorFindsSegmentNumbersUsedTwiceInAParagraphUnit()
        {
            var document = TwoFileDocument();
            Assert.True(new Validator().Validate(document).IsValid);

            var unit = document.Files[1].ParagraphUnits[0];
            var again = new Segment("1");
            again.Add(new TextMarkup("again"));
            // A second segment numbered "1" in u3's source makes the number repeat within that
            // unit, so every reported error names u3.
            unit.Source.Add(again);
            var result = new Validator().Validate(document);
            Assert.False(result.IsValid);
            Assert.All(result.Errors, error => Assert.Contains("u3", error.Message));
        }
    }
}
