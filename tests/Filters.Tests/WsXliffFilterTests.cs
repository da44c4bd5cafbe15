/*
 * Round-trips an XLIFF 1.2 file with iws extension markup through the filter pipeline. The test
 * writes the file, checks that detection offers it to the WsXliff file type, converts it to a
 * bilingual file and inspects the paragraph units. It then writes the file back to native with
 * every target upper-cased. The Content helper flattens segment content to strings so the
 * assertions can compare text. The native output must keep each trans-unit's metadata, the markup
 * segment and the placeholder, and must gain the written targets.
 */
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class WsXliffFilterTests
    {
        /// <summary>
        /// Flattens a container recursively: text adds its text, a placeholder adds its display
        /// text wrapped in braces, a nested container adds its own flattened content, and any other
        /// item adds nothing. A placeholder whose display text is {1} therefore prints as {{1}}.
        /// </summary>
        static string Content(IAbstractMarkupDataContainer container) =>
            string.Concat(container.Select(item => item is IText text ? text.Properties.Text
                : item is IPlaceholderTag placeholder ? "{" + placeholder.Properties.DisplayText + "}"
                : item is IAbstractMarkupDataContainer inner ? Content(inner) : ""));

        [Fact]
        public void AWorldServerXliffIsOfferedToItsTypeAndComesBackWithItsTargetsAndStatusesWritten()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("page.html.xlf");
                // UTF8Encoding(false) writes no byte-order mark, so the file starts exactly at the
                // XML declaration.
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                    "<xliff version=\"1.2\" xmlns=\"urn:oasis:names:tc:xliff:document:1.2\" xmlns:iws=\"http://www.idiominc.com/ws/asset\">" +
                    "<iws:extension-level>2</iws:extension-level>" +
                    "<file original=\"page.html\" source-language=\"en-US\" target-language=\"de-DE\" datatype=\"html\" tool=\"WorldServer\">" +
                    "<header><iws:steplock>None</iws:steplock></header><body>\n" +
                    "<iws:markup-seg sequence=\"0001\">&lt;p&gt;</iws:markup-seg>\n" +
                    "<trans-unit id=\"0002\"><source>Press <ph id=\"1\">{1}</ph> to start.</source><iws:segment-metadata ws_word_count=\"3\"/></trans-unit>\n" +
                    "<trans-unit id=\"0003\"><source>It is quick.</source><target>Es geht schnell.</target>" +
                    "<iws:segment-metadata tm_score=\"100.00\"><iws:status translation_status=\"finished\" translation_type=\"manual_translation\"/></iws:segment-metadata></trans-unit>\n" +
                    "</body></file></xliff>", new UTF8Encoding(false));

                Assert.Equal("WsXliff 1.0.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // The markup segment becomes a structure unit ahead of one translatable unit, so
                // units[1] holds the pairs of both trans-units.
                Assert.Equal(new[] { true, false }, units.Select(unit => unit.IsStructure));
                var pairs = units[1].SegmentPairs.ToList();
                Assert.Equal(new[] { "Press {{1}} to start.", "It is quick." }, pairs.Select(pair => Content(pair.Source)));
                // The first trans-unit has no target, so its target content is empty. The second,
                // finished at a 100 score, must come back as an approved translation.
                Assert.Equal(new[] { "", "Es geht schnell." }, pairs.Select(pair => Content(pair.Target)));
                Assert.Equal(ConfirmationLevel.ApprovedTranslation, pairs[1].Properties.ConfirmationLevel);

                // ToNative applies the given transform to each target's text, writes into the
                // given folder, and must produce exactly one file.
                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de")));
                var output = File.ReadAllText(written);
                // The missing target is inserted between source and metadata, and upper-casing
                // leaves the placeholder's {1} unchanged. The serializer writes empty elements
                // with a space before the slash.
                Assert.Contains("<trans-unit id=\"0002\"><source>Press <ph id=\"1\">{1}</ph> to start.</source><target>PRESS <ph id=\"1\">{1}</ph> TO START.</target>" +
                    "<iws:segment-metadata ws_word_count=\"3\" /></trans-unit>", output);
                Assert.Contains("<target>IT IS QUICK.</target><iws:segment-metadata tm_score=\"100.00\">" +
                    "<iws:status translation_status=\"finished\" translation_type=\"manual_translation\" /></iws:segment-metadata>", output);
                Assert.Contains("<iws:markup-seg sequence=\"0001\">&lt;p&gt;</iws:markup-seg>", output);
            }
        }
    }
}
