/*
 * Annotates a BCM document with a fresh YamlBcmSegmentAnnotator and hands file transformation to a
 * fresh HtmlPreviewTransformer, targeting the generator with Id BcmPreview.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.Yaml.Preview.Annotation;
using Garletor.FileTypeSupport.Filters.Yaml.Preview;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Yaml
{
    internal class YamlFileTypePreviewComponent : AbstractFileTypePreviewComponent
    {
        internal const string Id = "YamlFileTypePreviewComponent";
        public override string FileTypePreviewComponentId => Id;

        public override string ComponentBuilderId => PluginResources.FileTypeDefinitionId;

        public override GeneratorId TargetGeneratorId => new GeneratorId("BcmPreview");

        /// <summary>
        /// Each call creates a new annotator, so no annotation state carries over from one document
        /// to the next.
        /// </summary>
        public override void Annotate(Document bcm) => new YamlBcmSegmentAnnotator().Annotate(bcm);

        public override void Transform(string inputFilePath, string outputFilePath) =>
            new HtmlPreviewTransformer().Transform(inputFilePath, outputFilePath);
    }
}
