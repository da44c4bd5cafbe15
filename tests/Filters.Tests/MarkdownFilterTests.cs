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
                Assert.Equal(new[] { "Title", "Hello <i>world</> with a <a>link</> and {`code`}.", "Site", "first item", "second item" },
                    units.Where(u => !u.IsStructure).Select(u => FilterRoundTrip.Content(u.Source)));

                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("readme.md.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                var markdown = File.ReadAllText(written);
                Assert.Contains("# TITLE", markdown);
                Assert.Contains("HELLO *WORLD* WITH A [LINK](http://example.com \"SITE\") AND `code`.", markdown);
                Assert.Contains("- FIRST ITEM", markdown);
                Assert.Contains("- SECOND ITEM", markdown);
            }
        }
    }
}
