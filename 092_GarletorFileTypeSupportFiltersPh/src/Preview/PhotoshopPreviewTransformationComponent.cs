/*
 * Exposes the Photoshop preview as a transformation component. The component builder id, the
 * target generator and the file transformation all come from a privately created
 * PhotoshopFileTypePreviewComponent. It reports its own fixed id string as both its annotation
 * processor and its transformation processor.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Preview
{
    public class PhotoshopPreviewTransformationComponent : IPreviewTransformationComponent
    {
        /// <summary>
        /// Each instance builds its own implementation once, and every delegated member reads from
        /// that same object.
        /// </summary>
        private readonly PhotoshopFileTypePreviewComponent _implementation = new PhotoshopFileTypePreviewComponent();

        public string ComponentBuilderId => _implementation.ComponentBuilderId;
        public string AnnotationProcessorId => "Garletor.FileTypeSupport.Filters.Photoshop.PhotoshopPreviewTransformationComponent";

        public string TransformationProcessorId => "Garletor.FileTypeSupport.Filters.Photoshop.PhotoshopPreviewTransformationComponent";

        public GeneratorId TargetGeneratorId => _implementation.TargetGeneratorId;

        public void Annotate(Document bcmDocument)
        {
        }

        public void Transform(string inputFilePath, string targetFilePath)
        {
            _implementation.Transform(inputFilePath, targetFilePath);
        }
    }
}
