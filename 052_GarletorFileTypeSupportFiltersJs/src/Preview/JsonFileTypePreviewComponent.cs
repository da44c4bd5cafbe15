using System.IO;
using System.Text;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.Json.Preview.Helpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Json.Preview
{
    /// <summary>
    /// Marks each segment of the BCM document, then shows the JSON file written from it as an HTML
    /// page: the text escaped, each marked segment a sig element the preview can find.
    /// </summary>
    internal class JsonFileTypePreviewComponent : AbstractFileTypePreviewComponent
    {
        internal const string Id = "JsonFileTypePreviewComponent";

        public override string FileTypePreviewComponentId => Id;

        public override string ComponentBuilderId => JsonFileTypeComponentBuilder.FileTypeDefinitionId;

        public override GeneratorId TargetGeneratorId => new GeneratorId("BcmPreview");

        public override void Annotate(Document bcm) => new BcmAnnotator().Annotate(bcm);

        public override void Transform(string inputFilePath, string outputFilePath)
        {
            var content = new EmbeddedContentPreviewProcessor().TransformEmbeddedContent(System.IO.File.ReadAllText(inputFilePath));
            System.IO.File.WriteAllText(outputFilePath,
                "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"/></head><body><pre>" + content + "</pre></body></html>",
                new UTF8Encoding(false));
        }
    }
}
