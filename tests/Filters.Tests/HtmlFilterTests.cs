/*
 * Runs a small HTML5 page through detection, extraction and write-back with every text
 * upper-cased. It pins down what becomes translatable, how inline markup and entities appear in
 * the units, and that the surrounding markup comes back as it was.
 */
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class HtmlFilterTests
    {
        [Fact]
        public void AnHtmlPageIsOfferedToTheHtml5TypeAndComesBackWithItsParagraphsTranslatedInPlace()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("index.html");
                File.WriteAllText(file, "<!DOCTYPE html>\n<html lang=\"en\">\n<head><title>Welcome</title>\n" +
                    "<script>var greeting = \"<b>not text</b>\";</script></head>\n<body>\n" +
                    "  <p>Hello <b>bold</b>\n     world &amp; more&nbsp;<br>next line &unknown;</p>\n" +
                    "  <!-- a note --><ul><li>One</li><li>Two</li></ul>\n</body>\n</html>", new UTF8Encoding(false));

                Assert.Equal("Html 5 2.0.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // Script and comment content is not extracted, and the line break and indent
                // inside the paragraph collapse to one space. &amp; and &nbsp; become their
                // characters, while br and the unknown entity become placeholders.
                Assert.Equal(new[] { "Welcome", "Hello <b>bold</> world & more\u00a0{br}next line {&unknown;}", "One", "Two" },
                    units.Select(unit => FilterRoundTrip.Content(unit.Source)));

                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de")));
                // The lang attribute takes the target language passed by ToBilingual, and entities
                // are escaped again. The unknown entity is a placeholder, so it is not
                // upper-cased.
                Assert.Equal("<!DOCTYPE html>\n<html lang=\"de-DE\">\n<head><title>WELCOME</title>\n" +
                    "<script>var greeting = \"<b>not text</b>\";</script></head>\n<body>\n" +
                    "  <p>HELLO <b>BOLD</b> WORLD &amp; MORE&nbsp;<br>NEXT LINE &unknown;</p>\n" +
                    "  <!-- a note --><ul><li>ONE</li><li>TWO</li></ul>\n</body>\n</html>", File.ReadAllText(written));
            }
        }
    }
}
