/*
 * Converts a YAML file to an HTML preview with HtmlPreviewTransformer, writes it beside the source
 * with ".preview.html" appended to the name, and returns that path.
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi;

namespace Garletor.FileTypeSupport.Filters.Yaml.Preview
{
    internal sealed class YamlSideBySidePreviewController : SideBySidePreviewController
    {
        protected override string ConvertFileToHtml(string filePath)
        {
            string outputFilePath = filePath + ".preview.html";
            HtmlPreviewTransformer transformer = new HtmlPreviewTransformer();
            transformer.Transform(filePath, outputFilePath);
            return outputFilePath;
        }
    }
}
