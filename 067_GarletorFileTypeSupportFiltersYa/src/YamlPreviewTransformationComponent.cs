/*
 * Exposes the YAML preview component through IPreviewTransformationComponent. Every member
 * forwards to one private YamlFileTypePreviewComponent instance, except the two processor Ids,
 * which are fixed strings.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Yaml
{
    public class YamlPreviewTransformationComponent : IPreviewTransformationComponent
    {
        private readonly YamlFileTypePreviewComponent _implementation = new YamlFileTypePreviewComponent();
        public string ComponentBuilderId => _implementation.ComponentBuilderId;

        /// <summary>
        /// Both processor Ids are the same string, naming this class for both the annotation step
        /// and the transformation step.
        /// </summary>
        public string AnnotationProcessorId => "Garletor.FileTypeSupport.Filters.Yaml.YamlPreviewTransformationComponent";

        public string TransformationProcessorId => "Garletor.FileTypeSupport.Filters.Yaml.YamlPreviewTransformationComponent";

        public GeneratorId TargetGeneratorId => _implementation.TargetGeneratorId;

        public void Annotate(Document bcmDocument) => _implementation.Annotate(bcmDocument);

        public void Transform(string inputFilePath, string targetFilePath) => _implementation.Transform(inputFilePath, targetFilePath);
    }
}
