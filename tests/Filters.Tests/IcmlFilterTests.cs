/*
 * Runs story markup files in the ICML format through the shared FilterRoundTrip helper. One test
 * takes a story with three character style ranges and a break through extraction and write-back
 * with every text upper-cased. The other checks that, under default settings, a story whose
 * TrackChanges attribute is true is matched to no file type and a sniffer message explains why.
 * Both files start from the same prolog.
 */
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class IcmlFilterTests
    {
        /// <summary>
        /// Unlike FilterRoundTrip.Content, tag pairs are flattened to their text, so only
        /// placeholders stand out in braces; here they mark the character style switches.
        /// </summary>
        static string Content(IAbstractMarkupDataContainer container) =>
            string.Concat(container.Select(item => item is IText text ? text.Properties.Text
                : item is IPlaceholderTag placeholder ? "{" + placeholder.Properties.DisplayText + "}"
                : item is IAbstractMarkupDataContainer inner ? Content(inner) : ""));

        /// <summary>
        /// The XML declaration, snippet processing instructions and opening Document element shared
        /// by both files; each body supplies the closing tag.
        /// </summary>
        const string Head = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\n" +
            "<?aid style=\"50\" type=\"snippet\" readerVersion=\"6.0\" featureSet=\"513\" product=\"8.0(370)\" ?>\n" +
            "<?aid SnippetType=\"InCopyInterchange\"?>\n<Document DOMVersion=\"8.0\" Self=\"d\">\n";

        [Fact]
        public void AnIcmlStoryIsOfferedToTheIcmlTypeAndComesBackWithItsParagraphsTranslatedInTheirMarkup()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("story.icml");
                var body = "<Story Self=\"u1\" TrackChanges=\"false\">\n" +
                    "<ParagraphStyleRange AppliedParagraphStyle=\"ParagraphStyle/$ID/NormalParagraphStyle\">\n" +
                    "<CharacterStyleRange AppliedCharacterStyle=\"CharacterStyle/$ID/[No character style]\"><Content>Hello </Content></CharacterStyleRange>\n" +
                    "<CharacterStyleRange AppliedCharacterStyle=\"CharacterStyle/Bold\"><Content>bold</Content></CharacterStyleRange>\n" +
                    "<CharacterStyleRange AppliedCharacterStyle=\"CharacterStyle/$ID/[No character style]\"><Content> world &amp; more</Content><Br/>" +
                    "<Content>Second paragraph.</Content></CharacterStyleRange>\n</ParagraphStyleRange>\n</Story>\n</Document>";
                File.WriteAllText(file, Head + body, new UTF8Encoding(false));

                Assert.Equal("ICML Filter 1.0.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // Each switch of character style becomes a placeholder named after the style, the
                // Br element ends the first paragraph, and &amp; is read as &.
                Assert.Equal(new[] { "Hello {Bold}bold{[No character style]} world & more", "Second paragraph." },
                    units.Where(unit => !unit.IsStructure).Select(unit => Content(unit.Source)));

                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de")));
                // The expected output is the input with only the Content texts upper-cased. Each
                // Replace is anchored on adjacent markup so that attributes and style names stay
                // as written.
                Assert.Equal(Head + body.Replace("Hello </", "HELLO </").Replace(">bold<", ">BOLD<").Replace(" world &amp; more", " WORLD &amp; MORE")
                    .Replace("Second paragraph.", "SECOND PARAGRAPH."), File.ReadAllText(written));
            }
        }

        [Fact]
        public void ADocumentThatTracksChangesIsNotOfferedUnlessTheSettingsSaySo()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("tracked.icml");
                File.WriteAllText(file, Head + "<Story Self=\"u1\" TrackChanges=\"true\"><ParagraphStyleRange><CharacterStyleRange>" +
                    "<Content>Changed</Content></CharacterStyleRange></ParagraphStyleRange></Story></Document>", new UTF8Encoding(false));

                // OfferedFileType gives null when the manager finds no match, and the sniffer's
                // explanation reaches Messages through its Reporter.
                Assert.Null(roundTrip.OfferedFileType(file));
                Assert.Contains(roundTrip.Messages, message => message.Contains("No changes can be made to this file"));
            }
        }
    }
}
