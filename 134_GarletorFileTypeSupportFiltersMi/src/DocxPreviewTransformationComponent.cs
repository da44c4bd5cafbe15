/*
 * Adapts DocxFileTypePreviewComponent to the IPreviewTransformationComponent interface by
 * forwarding each call to one private instance. The builder and generator ids come from that
 * instance. The annotation and transformation processor ids are this class's full name, written as
 * fixed strings.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice
{
    public class DocxPreviewTransformationComponent
        : IPreviewTransformationComponent
    {
        /// <summary>
        /// Each adapter owns one instance, so Annotate and Transform work through the same
        /// component.
        /// </summary>
        private readonly DocxFileTypePreviewComponent _implementation =
            new DocxFileTypePreviewComponent();
        public string ComponentBuilderId => _implementation.ComponentBuilderId;
        /// <summary>
        /// Both processor ids are the same literal, so renaming the class or namespace leaves them
        /// unchanged.
        /// </summary>
        public string AnnotationProcessorId => "Garletor.FileTypeSupport.Filters.MicrosoftOffice.DocxPreviewTransformationComponent";
        public string TransformationProcessorId => "Garletor.FileTypeSupport.Filters.MicrosoftOffice.DocxPreviewTransformationComponent";
        public GeneratorId TargetGeneratorId => _implementation.TargetGeneratorId;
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
