/*
 * Builds the HTML preview for a YAML file by running HtmlPreviewTransformer and writing the result
 * beside it, so "a.yml" yields and returns "a.yml.preview.html".
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi;

namespace Garletor.FileTypeSupport.Filters.Yaml.Preview
{
    internal sealed class YamlInternalPreviewController : InternalPreviewController
    {
        protected override string ConvertFileToHtml(string filePath)
        {
            string previewFilePath = filePath + ".preview.html";
            var htmlPreviewTransform = new HtmlPreviewTransformer();
            htmlPreviewTransform.Transform(filePath, previewFilePath);
            return previewFilePath;
        }
    }
}
