/*
 * Round-trips a TTX document with one translation unit that already has a target and raw text
 * after it. The test checks the segment pair, its confirmation level, and the text of the
 * paragraph unit. It also checks that writing back replaces the target and keeps the control
 * character as a numeric reference. Content shows placeholders as {DisplayText} and tag pairs as
 * [inner], so the expected strings reveal how each ut element was mapped.
 */
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class TtxFilterTests
    {
        /// <summary>
        /// The ITagPair case must come before the general container case, since a tag pair is
        /// itself a container and would otherwise lose its brackets.
        /// </summary>
        static string Content(IAbstractMarkupDataContainer container) =>
            string.Concat(container.Select(item => item is IText text ? text.Properties.Text
                : item is IPlaceholderTag placeholder ? "{" + placeholder.Properties.DisplayText + "}"
                : item is ITagPair pair ? "[" + Content(pair) + "]"
                : item is IAbstractMarkupDataContainer inner ? Content(inner) : ""));

        [Fact]
        public void ATtxDocumentIsOfferedToTheTtxTypeAndComesBackWithItsSegmentsTranslatedAndItsControlCharactersAsReferences()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("page.htm.ttx");
                // Encoding.Unicode writes UTF-16 with a byte order mark, matching the declared
                // encoding. The &#x1; reference puts a control character in the raw text outside
                // the unit.
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-16\"?><TRADOStag Version=\"2.0\"><FrontMatter>" +
                    "<ToolSettings CreationTool=\"TRADOS TagEditor\"/><UserSettings DataType=\"HTML\" SourceLanguage=\"EN-US\" TargetLanguage=\"DE-DE\"/>" +
                    "</FrontMatter><Body><Raw>\n<ut Type=\"start\" Style=\"external\" DisplayText=\"p\">&lt;p&gt;</ut>" +
                    "<Tu Origin=\"manual\" MatchPercent=\"0\"><Tuv Lang=\"EN-US\">Hello <ut Type=\"start\" DisplayText=\"b\">&lt;b&gt;</ut>world" +
                    "<ut Type=\"end\" DisplayText=\"b\">&lt;/b&gt;</ut>.</Tuv><Tuv Lang=\"DE-DE\">Hallo Welt.</Tuv></Tu> Not yet&#x1; open." +
                    "<ut Type=\"end\" Style=\"external\" DisplayText=\"p\">&lt;/p&gt;</ut>\n</Raw></Body></TRADOStag>", Encoding.Unicode);

                Assert.Equal("TTX 2.0 v 1.0.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // Only the Tu element becomes a segment pair; the raw text after it is not
                // segmented.
                var pair = Assert.Single(units.SelectMany(unit => unit.SegmentPairs));
                Assert.Equal("Hello [world].", Content(pair.Source));
                Assert.Equal("Hallo Welt.", Content(pair.Target));
                // The existing target makes the pair Translated.
                Assert.Equal(ConfirmationLevel.Translated, pair.Properties.ConfirmationLevel);
                // The paragraph unit joins the segment with the following raw text, and &#x1; is
                // read as the character U+0001. The external p tags stay outside the unit.
                Assert.Equal(new[] { "Hello [world]. Not yet\u0001 open." }, units.Where(unit => !unit.IsStructure).Select(unit => Content(unit.Source)));

                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de")));
                var output = File.ReadAllText(written);
                // Only the target Tuv changes: "Hallo Welt." is replaced by the upper-cased source
                // with its ut tags. The raw text after the unit is written unchanged, with the
                // control character as &#x1; again.
                Assert.Contains("<Raw>\n<ut Type=\"start\" Style=\"external\" DisplayText=\"p\">&lt;p&gt;</ut><Tu Origin=\"manual\" MatchPercent=\"0\">" +
                    "<Tuv Lang=\"EN-US\">Hello <ut Type=\"start\" DisplayText=\"b\">&lt;b&gt;</ut>world<ut Type=\"end\" DisplayText=\"b\">&lt;/b&gt;</ut>.</Tuv>" +
                    "<Tuv Lang=\"DE-DE\">HELLO <ut Type=\"start\" DisplayText=\"b\">&lt;b&gt;</ut>WORLD<ut Type=\"end\" DisplayText=\"b\">&lt;/b&gt;</ut>.</Tuv></Tu>" +
                    " Not yet&#x1; open.<ut Type=\"end\" Style=\"external\" DisplayText=\"p\">&lt;/p&gt;</ut>\n</Raw>", output);
            }
        }
    }
}
