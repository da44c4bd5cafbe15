/*
 * Runs Markdown files through the shared FilterRoundTrip helper. The first test checks detection,
 * how a heading, emphasis, a link with a title, a code span and list items become units, and how
 * they are written back upper-cased. The second checks that escaped underscores after a code span
 * keep their escapes.
 */
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class MarkdownFilterTests
    {
        [Fact]
        public void AMarkdownFileIsOfferedToTheFilterAndComesBackWithItsTextTranslatedAndItsMarkupKept()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("readme.md");
                File.WriteAllText(file, "# Title\n\nHello *world* with a [link](http://example.com \"Site\") and `code`.\n\n- first item\n- second item\n");

                Assert.Equal("Markdown v 1.0.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, roundTrip.Path("readme.md.sdlxliff"));
                // The heading and each list item are units of their own, and the link title is a
                // separate unit. Emphasis and link text become tag pairs, and the code span,
                // backticks included, is one placeholder.
                Assert.Equal(new[] { "Title", "Hello <i>world</> with a <a>link</> and {`code`}.", "Site", "first item", "second item" },
                    units.Where(u => !u.IsStructure).Select(u => FilterRoundTrip.Content(u.Source)));

                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("readme.md.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                var markdown = File.ReadAllText(written);
                Assert.Contains("# TITLE", markdown);
                // The URL and the code span come back as written; only text, the title included,
                // is upper-cased.
                Assert.Contains("HELLO *WORLD* WITH A [LINK](http://example.com \"SITE\") AND `code`.", markdown);
                Assert.Contains("- FIRST ITEM", markdown);
                Assert.Contains("- SECOND ITEM", markdown);
            }
        }

        [Fact]
        public void LiteralUnderscoresAfterACodeSpanStayLiteralInTheTranslation()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("names.md");
                File.WriteAllText(file, "`x` \\_name\\_.\n");

                // The units are not needed; the bilingual file written here is the input of
                // ToNative.
                roundTrip.ToBilingual(file, roundTrip.Path("names.md.sdlxliff"));
                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("names.md.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));

                // Unescaped, the two underscores would turn the name into emphasis.
                Assert.Contains("`x` \\_NAME", File.ReadAllText(written));
            }
        }
    }
}
