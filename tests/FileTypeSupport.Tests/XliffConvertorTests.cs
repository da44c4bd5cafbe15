/*
 * Tests the FileReader that exports bilingual segments to a Word table. Each test builds paragraph
 * units from a DocumentItemFactory and drives the reader in a fixed order: file properties, then
 * each unit, then FileComplete and Complete. It then opens the .docx that was written with the
 * Open XML SDK. The checks cover row and cell text, run styles, cell shading and merging, and the
 * custom XML part that lists one hash per segment. The output path is unique to each test
 * instance, and Dispose deletes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    /// <summary>
    /// The review export of a bilingual file, as the export-for-review tasks run it: a FileReader in the processor chain.
    /// </summary>
    public class XliffConvertorTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own factory and
        /// output file.
        /// </summary>
        readonly DocumentItemFactory _factory = new DocumentItemFactory();
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so tests running side by side never
        /// share a file.
        /// </summary>
        readonly string _docx = Path.Combine(Path.GetTempPath(), "review-" + Guid.NewGuid().ToString("N") + ".docx");

        public void Dispose() => File.Delete(_docx);

        /// <summary>
        /// The five match colours differ only in their last digit, so the shading check can tell
        /// which one each row received: a fill of "000001" is the perfect-match colour. The
        /// unchecked cast is needed because 0xFF000001 is above int.MaxValue and becomes a negative
        /// int.
        /// </summary>
        GarletorXliffConvertorSettings Settings(LayoutType.TableType layout) => new GarletorXliffConvertorSettings
        {
            OutputFilePath = _docx,
            TableLayoutType = layout,
            ExtractComments = true,
            PerfectMatchColor = unchecked((int)0xFF000001),
            ContextMatchColor = unchecked((int)0xFF000002),
            ExactMatchColor = unchecked((int)0xFF000003),
            FuzzyMatchColor = unchecked((int)0xFF000004),
            NoMatchColor = unchecked((int)0xFF000005)
        };

        IText Text(string text) => _factory.CreateText(_factory.PropertiesFactory.CreateTextProperties(text));

        /// <summary>
        /// Adds a segment pair: its source holds the given items, its target the text (no target segment when null).
        /// </summary>
        void Pair(IParagraphUnit unit, int id, string target, ITranslationOrigin origin, params IAbstractMarkupData[] source)
        {
            var properties = _factory.CreateSegmentPairProperties();
            properties.Id = new SegmentId(id);
            // The Status column shows this level: "Translated …" when there is a target and
            // "Unspecified" when there is none.
            properties.ConfirmationLevel = target == null ? ConfirmationLevel.Unspecified : ConfirmationLevel.Translated;
            properties.TranslationOrigin = origin;
            var sourceSegment = _factory.CreateSegment(properties);
            foreach (var item in source)
            {
                sourceSegment.Add(item);
            }
            unit.Source.Add(sourceSegment);
            if (target != null)
            {
                // The target segment reuses the source's properties object, so it has the same id,
                // confirmation level and origin.
                var targetSegment = _factory.CreateSegment(properties);
                targetSegment.Add(Text(target));
                unit.Target.Add(targetSegment);
            }
        }

        /// <summary>
        /// The status text comes from the origin. For example, "tm" at 100 gives "Translated 100%",
        /// "tm" at 100 with SourceAndTarget context gives "CM", "document-match" at 100 gives "PM",
        /// and "interactive" at 0 gives plain "Translated".
        /// </summary>
        ITranslationOrigin Origin(string type, byte percent, TextContextMatchLevel context = TextContextMatchLevel.None)
        {
            var origin = _factory.CreateTranslationOrigin();
            origin.OriginType = type;
            origin.MatchPercent = percent;
            origin.TextContextMatchLevel = context;
            return origin;
        }

        /// <summary>
        /// The file path and target language set here reappear as the file and lang attributes of
        /// the hashes part. The reader is returned so a test can read its counters after Complete.
        /// </summary>
        FileReader Export(LayoutType.TableType layout, params IParagraphUnit[] units)
        {
            var file = _factory.CreateFileProperties();
            file.FileConversionProperties.OriginalFilePath = "c:\\project\\a.docx";
            file.FileConversionProperties.TargetLanguage = new Language("de-DE");
            var reader = new FileReader(Settings(layout));
            reader.SetFileProperties(file);
            foreach (var unit in units)
            {
                reader.ProcessParagraphUnit(unit);
            }
            reader.FileComplete();
            reader.Complete();
            return reader;
        }

        /// <summary>
        /// The text a reader sees in each cell: the hidden segment marks around a target are left out.
        /// </summary>
        static string[][] Rows(WordprocessingDocument document) => document.MainDocumentPart.Document.Body.Descendants<TableRow>()
            .Select(row => row.Elements<TableCell>().Select(cell => string.Concat(cell.Descendants<Run>()
                .Where(run => run.RunProperties?.Vanish == null).Select(run => run.InnerText))).ToArray()).ToArray();

        /// <summary>
        /// Reads the shading fill of the second cell, the Status column. It throws if that cell has
        /// no shading.
        /// </summary>
        static string Fill(TableRow row) => row.Elements<TableCell>().ElementAt(1).TableCellProperties.GetFirstChild<Shading>().Fill;

        [Fact]
        public void TheReviewExportWritesEachSegmentAsATableRowAndKeepsTheirHashes()
        {
            var unit = _factory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            var comments = _factory.PropertiesFactory.CreateCommentProperties();
            // A comment on the paragraph unit appears in the Comments column of every segment in
            // that unit, as "author: text " with a trailing space.
            comments.Add(_factory.PropertiesFactory.CreateComment("Check the name", "Ann", Severity.Low));
            unit.Properties.Comments = comments;
            // The start and end tags of this pair come out as separate runs styled "Tag", which is
            // what the check on the tags asserts.
            var bold = _factory.CreateTagPair(_factory.PropertiesFactory.CreateStartTagProperties("<b>"), _factory.PropertiesFactory.CreateEndTagProperties("</b>"));
            bold.Add(Text("world"));
            Pair(unit, 1, "Hallo Welt", Origin("tm", 100), Text("Hello "), bold);
            Pair(unit, 2, null, null, Text("Bye"));

            // The structure-locked empty unit goes first. It adds no rows, so the table has only
            // the header and two segment rows.
            var reader = Export(LayoutType.TableType.SideBySide, _factory.CreateParagraphUnit(LockTypeFlags.Structure), unit);

            // Only segment 1 has a target, so only one segment is counted as translated.
            Assert.Equal(1, reader.TranslatedSegmentCount);
            var puId = unit.Properties.ParagraphUnitId.Id;
            using (var document = WordprocessingDocument.Open(_docx, false))
            {
                var rows = Rows(document);
                Assert.Equal(new[] { "Segment ID", "Status", "Source", "Target", "Comments" }, rows[0]);
                // The Segment ID cell is the segment id followed directly by the unit id. The hash
                // entries instead join them as unit id, underscore, segment id.
                Assert.Equal(new[] { "1" + puId, "Translated 100%", "Hello <b>world</b>", "Hallo Welt", "Ann: Check the name " }, rows[1]);
                Assert.Equal(new[] { "2" + puId, "Unspecified", "Bye", "", "Ann: Check the name " }, rows[2]);
                Assert.Equal(3, rows.Length);
                var tags = document.MainDocumentPart.Document.Body.Descendants<Run>().Where(run => run.RunProperties?.RunStyle?.Val == "Tag");
                Assert.Equal(new[] { "<b>", "</b>" }, tags.Select(run => run.InnerText));

                XElement hashes;
                // Single also asserts that the document has exactly one custom XML part.
                using (var stream = document.MainDocumentPart.CustomXmlParts.Single().GetStream())
                {
                    hashes = XElement.Load(stream);
                }
                Assert.Equal("c:\\project\\a.docx", (string)hashes.Attribute("file"));
                Assert.Equal("de-DE", (string)hashes.Attribute("lang"));
                Assert.Equal(new[] { puId + "_1", puId + "_2" }, hashes.Elements("segment").Select(s => (string)s.Attribute("id")));
                // The hash is the source segment's GetHashCode, written as a decimal string.
                Assert.Equal(unit.SegmentPairs.First().Source.GetHashCode().ToString(), (string)hashes.Element("segment").Attribute("sourcehash"));
            }
        }

        [Fact]
        public void TheTopDownLayoutShowsTheMatchColourAndLeavesOutDeletedText()
        {
            var unit = _factory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            // The text of the deleted revision, "old ", is left out of the source cell. The locked
            // content's text stays and gets the "LockedContent" run style.
            var deleted = _factory.CreateRevision(_factory.CreateRevisionProperties(RevisionType.Delete));
            deleted.Add(Text("old "));
            var locked = _factory.CreateLockedContent(_factory.PropertiesFactory.CreateLockedContentProperties(LockTypeFlags.Manual));
            locked.Content.Add(Text("ACME"));
            Pair(unit, 1, "a", Origin("document-match", 100), deleted, Text("new "), locked);
            Pair(unit, 2, "b", Origin("tm", 100, TextContextMatchLevel.SourceAndTarget), Text("b"));
            Pair(unit, 3, "c", Origin("tm", 100), Text("c"));
            Pair(unit, 4, "d", Origin("tm", 80), Text("d"));
            Pair(unit, 5, "e", Origin("interactive", 0), Text("e"));

            Export(LayoutType.TableType.TopDown, unit);

            using (var document = WordprocessingDocument.Open(_docx, false))
            {
                var rows = document.MainDocumentPart.Document.Body.Descendants<TableRow>().ToArray();
                var texts = Rows(document);
                Assert.Equal(new[] { "Segment ID", "Status", "Source / Target", "Comments" }, texts[0]);
                // Eleven rows: the header, then a source row and a target row for each of the five
                // segments.
                Assert.Equal(11, rows.Length);
                // Only the source rows (1, 3, 5, 7 and 9) are checked for shading, and there the
                // fills follow the colours set in Settings in order.
                Assert.Equal(new[] { "000001", "000002", "000003", "000004", "000005" }, Enumerable.Range(0, 5).Select(i => Fill(rows[1 + 2 * i])));
                Assert.Equal(new[] { "Translated PM", "Translated CM", "Translated 100%", "Translated 80%", "Translated" },
                    Enumerable.Range(0, 5).Select(i => texts[1 + 2 * i][1]));
                Assert.Equal("new ACME", texts[1][2]);
                // A target row carries only the target text. Its ID, status and comments cells are
                // empty.
                Assert.Equal(new[] { "", "", "a", "" }, texts[2]);
                // The ID cell of the target row continues a vertical merge, so a segment's ID
                // spans both of its rows.
                Assert.Equal(MergedCellValues.Continue, rows[2].Elements<TableCell>().First().TableCellProperties.VerticalMerge.Val.Value);
                Assert.Equal("LockedContent", rows[1].Descendants<Run>().Single(run => run.InnerText == "ACME").RunProperties.RunStyle.Val);
            }
        }
    }
}
