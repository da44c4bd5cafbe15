/*
 * Round-trips a small XPress Tags file. The file must be offered to the filter, and its paragraphs
 * must come out as units with the style and character codes as placeholders. The written file must
 * be byte-for-byte the input with only the text upper-cased. The same code page is used for
 * writing and reading so the comparison works on equal characters.
 */
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class QuarkXPressFilterTests
    {
        /// <summary>
        /// Placeholders show their raw TagContent, so the expected strings contain the original
        /// codes such as &lt;B&gt;.
        /// </summary>
        static string Content(IAbstractMarkupDataContainer container) =>
            string.Concat(container.Select(item => item is IText text ? text.Properties.Text
                : item is IPlaceholderTag placeholder ? "{" + placeholder.Properties.TagContent + "}"
                : item is IAbstractMarkupDataContainer inner ? Content(inner) : ""));

        [Fact]
        public void AnXPressTagsFileIsOfferedToTheFilterAndComesBackWithItsParagraphsTranslatedAndItsTagsKept()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("leaflet.xtg");
                // The header line and the style definition line "@Normal=..." hold no text, while
                // the next two lines are paragraphs. One applies the style with a bold toggle and
                // an escaped @, and one contains a numeric character code.
                File.WriteAllText(file,
                    "<v8.00><e1>\r\n" +
                    "@Normal=<Ps100t0h100z12f\"Arial\">\r\n" +
                    "@Normal:Hello <B>bold<B> world\\@home.\r\n" +
                    "Caf<\\#233> and tea.\r\n", Encoding.GetEncoding(1252));

                Assert.Equal("QuarkXPress v 1.0.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, roundTrip.Path("leaflet.xtg.sdlxliff"));
                // The escape \@ becomes a plain @ in the text. The paragraph style "@Normal:" and
                // the codes become placeholders, and the definition line yields no unit.
                Assert.Equal(new[] { "{@Normal:}Hello {<B>}bold{<B>} world@home.", "Caf{<\\#233>} and tea." },
                    units.Where(u => !u.IsStructure).Select(u => Content(u.Source)));

                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("leaflet.xtg.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                // On writing, the @ is escaped again and the codes come back untouched. The
                // <\#233> code is not upper-cased because it is a placeholder, not text.
                Assert.Equal(
                    "<v8.00><e1>\r\n" +
                    "@Normal=<Ps100t0h100z12f\"Arial\">\r\n" +
                    "@Normal:HELLO <B>BOLD<B> WORLD\\@HOME.\r\n" +
                    "CAF<\\#233> AND TEA.\r\n", File.ReadAllText(written, Encoding.GetEncoding(1252)));
            }
        }
    }
}
