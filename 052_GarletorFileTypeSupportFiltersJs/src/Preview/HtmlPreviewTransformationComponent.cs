/*
 * Exposes a JSON preview component as an IPreviewTransformationComponent by forwarding the builder
 * id, target generator, annotation and transformation to one private JsonFileTypePreviewComponent,
 * while giving its own fixed processor ids.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Json.Preview
{
    public class HtmlPreviewTransformationComponent : IPreviewTransformationComponent
    {
        /// <summary>
        /// Created once per instance and never replaced, so Annotate and Transform run on the same
        /// delegate and share any state it keeps.
        /// </summary>
        private readonly JsonFileTypePreviewComponent _implementation = new JsonFileTypePreviewComponent();

        public string ComponentBuilderId
        {
            get { return _implementation.ComponentBuilderId; }
        }

        /// <summary>
        /// This returns the same literal as TransformationProcessorId, so annotation and
        /// transformation carry one name.
        /// </summary>
        public string AnnotationProcessorId
        {
            get { return "Garletor.FileTypeSupport.Filters.Json.HtmlPreviewTransformationComponent"; }
        }

        public string TransformationProcessorId
        {
            get { return "Garletor.FileTypeSupport.Filters.Json.HtmlPreviewTransformationComponent"; }
        }

        public GeneratorId TargetGeneratorId
        {
            get { return _implementation.TargetGeneratorId; }
        }

        public void Annotate(Document bcmDocument)
        {
            _implementation.Annotate(bcmDocument);
        }

        public void Transform(string inputFilePath, string targetFilePath)
        {
            _implementation.Transform(inputFilePath, targetFilePath);
        }
    }
}
