/*
 * Runs a .properties file through the shared FilterRoundTrip helper, writing and reading it in the
 * same single-byte code page. The expectations cover a comment, three key-value separators, a line
 * continuation and two kinds of escape, both on extraction and after write-back with every text
 * upper-cased.
 */
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class JavaResourceFilterTests
    {
        /// <summary>
        /// Placeholders are shown by TagContent, their raw source text, so an escape appears as
        /// written, e.g. {\t}.
        /// </summary>
        static string Content(IAbstractMarkupDataContainer container) =>
            string.Concat(container.Select(item => item is IText text ? text.Properties.Text
                : item is IPlaceholderTag placeholder ? "{" + placeholder.Properties.TagContent + "}"
                : item is IAbstractMarkupDataContainer inner ? Content(inner) : ""));

        [Fact]
        public void AJavaResourceFileIsOfferedToTheFilterAndComesBackWithItsValuesTranslatedAndEscaped()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("messages.properties");
                File.WriteAllText(file,
                    "# Shop messages\n" +
                    "greeting = Hello world. How are you?\n" +
                    "farewell=Good\\\n    bye\n" +
                    "price:Ten \\u20ac\\tnet\n", Encoding.GetEncoding(28591));

                Assert.Equal("Java Resources v 2.0.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, roundTrip.Path("messages.properties.sdlxliff"));
                Assert.Equal(new[] { "Hello world. How are you?", "Good{\\\n    }bye", "Ten \u20ac{\\t}net" },
                    units.Where(u => !u.IsStructure).Select(u => Content(u.Source)));

                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("messages.properties.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                Assert.Equal(
                    "# Shop messages\n" +
                    "greeting = HELLO WORLD. HOW ARE YOU?\n" +
                    "farewell=GOOD\\\n    BYE\n" +
                    "price:TEN \\u20ac\\tNET\n", File.ReadAllText(written, Encoding.GetEncoding(28591)));
            }
        }
    }
}
