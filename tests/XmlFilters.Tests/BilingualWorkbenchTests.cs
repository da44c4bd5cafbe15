/*
 * Checks that a Word document whose pairs are fenced by hidden marker runs is offered to the
 * bilingual workbench type, brings its existing targets in as translations, and is written back
 * with each source still hidden before its new translation. The helpers Mark and Text build the
 * document's runs. The test then reads the document into segment pairs and writes it back through
 * FilterRoundTrip. Last, it reopens the written document and compares each run's text and
 * formatting.
 */
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.FileTypeSupport.Filters.Tests;
using Garletor.Core.Globalization;
using Xunit;

namespace Garletor.FileTypeSupport.XmlFilters.Tests
{
    public class BilingualWorkbenchTests
    {
        /// <summary>
        /// Builds a marker run. It has the tw4winMark run style and Vanish, so Word hides it; in
        /// the test document these runs fence the source and target of each pair.
        /// </summary>
        static Run Mark(string text) => new Run(new RunProperties(new RunStyle { Val = "tw4winMark" }, new Vanish()), new Text(text));

        /// <summary>
        /// Builds a text run that can be bold and hidden. Bold is appended before Vanish. Space is
        /// set to Preserve so that Word keeps the leading and trailing spaces of text such as "Save
        /// the ".
        /// </summary>
        static Run Text(string text, bool hidden, bool bold = false)
        {
            var properties = new RunProperties();
            if (bold)
            {
                properties.Append(new Bold());
            }
            if (hidden)
            {
                properties.Append(new Vanish());
            }
            return new Run(properties, new Text(text) { Space = SpaceProcessingModeValues.Preserve });
        }

        [Fact]
        public void AWorkbenchDocumentComesInWithItsTargetsAsTranslationsAndGoesBackWithTheSourceHiddenBeforeEachTranslation()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("manual.docx");
                using (var document = WordprocessingDocument.Create(file, WordprocessingDocumentType.Document))
                {
                    // The first pair has the hidden source "Hello world" and the visible target
                    // "Hallo Welt". The second pair has a hidden source split over three runs, the
                    // middle one bold, and nothing between "<}0{>" and "<0}". The runs "Intro: ",
                    // " " and "!" lie outside any pair.
                    document.AddMainDocumentPart().Document = new Document(new Body(new Paragraph(
                        Text("Intro: ", false),
                        Mark("{0>"), Text("Hello world", true), Mark("<}100{>"), Text("Hallo Welt", false), Mark("<0}"),
                        Text(" ", false),
                        Mark("{0>"), Text("Save the ", true), Text("file", true, true), Text(".", true), Mark("<}0{>"), Mark("<0}"),
                        Text("!", false))));
                }

                Assert.Equal("Bilingual Workbench 1.0.0.0", roundTrip.OfferedFileType(file));

                // Flattens the segment pairs of all units. The bold run comes in as a cf tag with
                // Bold="True".
                var pairs = roundTrip.ToBilingual(file, file + ".sdlxliff").SelectMany(unit => unit.SegmentPairs).ToList();
                Assert.Equal(new[] { "Hello world", "Save the <cf Bold=\"True\">file</cf>." }, pairs.Select(pair => pair.Source.ToString()));
                // Only the first pair has target text; it comes in Translated, and the empty
                // second pair comes in Draft.
                Assert.Equal(new[] { "Hallo Welt", "" }, pairs.Select(pair => pair.Target.ToString()));
                Assert.Equal(ConfirmationLevel.Translated, pairs[0].Properties.ConfirmationLevel);
                Assert.Equal(ConfirmationLevel.Draft, pairs[1].Properties.ConfirmationLevel);

                // The expected runs below show every target replaced by the upper-cased source,
                // for example "HELLO WORLD" in place of "Hallo Welt".
                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de")));
                using (var document = WordprocessingDocument.Open(written, false))
                {
                    // Renders each run as its text plus "|hidden" and "|bold" flags. One sequence
                    // then checks the text, the order and the formatting together.
                    var runs = document.MainDocumentPart.Document.Body.Descendants<Run>()
                        .Select(run => run.InnerText + (run.RunProperties?.Vanish != null ? "|hidden" : "") + (run.RunProperties?.Bold != null ? "|bold" : ""));
                    // Markers and sources stay hidden, and each translation is visible. The second
                    // pair's empty target is filled with the source's three runs, and the bold run
                    // keeps its bold.
                    Assert.Equal(new[]
                    {
                        "Intro: ",
                        "{0>|hidden", "Hello world|hidden", "<}100{>|hidden", "HELLO WORLD", "<0}|hidden",
                        " ",
                        "{0>|hidden", "Save the |hidden", "file|hidden|bold", ".|hidden", "<}0{>|hidden", "SAVE THE ", "FILE|bold", ".", "<0}|hidden",
                        "!"
                    }, runs);
                }
            }
        }
    }
}
