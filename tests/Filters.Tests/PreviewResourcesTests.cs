/*
 * Transforms a small timed-text XML file into an HTML node-tree preview. The test checks that
 * elements, attributes, text and comments appear escaped inside styled spans, and that the page
 * carries its script and styles. The work happens in a fresh temporary folder, which the finally
 * block deletes even when an assert fails.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.NodeTreePreview;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class PreviewResourcesTests
    {
        [Fact]
        public void TheNodeTreePreviewShowsEachElementWithItsAttributesAndTextAndCarriesItsScriptAndStyles()
        {
            // A new GUID in the folder name keeps parallel or repeated runs apart.
            var folder = Path.Combine(Path.GetTempPath(), "nodetree-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var input = Path.Combine(folder, "subtitles.xml");
                var output = Path.Combine(folder, "subtitles.html");
                File.WriteAllText(input, "<tt xmlns=\"http://www.w3.org/ns/ttml\"><body><p begin=\"00:00:01\">Hello</p><!-- cue --></body></tt>");

                NodeTreePreviewTransformer.Transform(input, output);

                var html = File.ReadAllText(output);
                // Angle brackets of the source tag are escaped as &lt; and &gt;, while the
                // attribute name and value sit in their own spans.
                Assert.Contains("<span class=\"tag\">&lt;p <span class=\"attribute-name\">begin</span>=\"<span class=\"attribute-value\">00:00:01</span>\"&gt;</span>", html);
                Assert.Contains("<span class=\"text\">Hello</span>", html);
                Assert.Contains("&lt;!-- cue --&gt;", html);
                // The script function and the folding style rule come with the generated page
                // itself.
                Assert.Contains("function onSegmentSelectedInEditor(id)", html);
                Assert.Contains(".folded .children", html);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
