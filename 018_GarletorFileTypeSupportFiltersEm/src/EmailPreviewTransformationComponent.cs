/*
 * Adapts an EmailFileTypePreviewComponent to the preview transformation interface by forwarding
 * annotation, transformation and the builder and generator identifiers to one held instance, while
 * reporting its own fixed processor identifier.
 */
namespace Garletor.FileTypeSupport.Filters.Email
{
    public class EmailPreviewTransformationComponent : Garletor.FileTypeSupport.Filters.PreviewCommon.IPreviewTransformationComponent
    {
        /// <summary>
        /// Created once per adapter and never reassigned, so Annotate and Transform calls on one
        /// adapter reach the same instance.
        /// </summary>
        private readonly EmailFileTypePreviewComponent _implementation = new EmailFileTypePreviewComponent();

        public string ComponentBuilderId { get { return _implementation.ComponentBuilderId; } }

        /// <summary>
        /// Both processor identifiers return the same string, so annotation and transformation
        /// share one identity.
        /// </summary>
        public string AnnotationProcessorId { get { return "Garletor.FileTypeSupport.Filters.Email.EmailPreviewTransformationComponent"; } }

        public string TransformationProcessorId { get { return "Garletor.FileTypeSupport.Filters.Email.EmailPreviewTransformationComponent"; } }

        public Garletor.FileTypeSupport.Framework.IntegrationApi.GeneratorId TargetGeneratorId { get { return _implementation.TargetGeneratorId; } }

        public EmailPreviewTransformationComponent() {}

        public void Annotate(Garletor.Core.Bcm.BcmModel.Document bcmDocument)
        {
            _implementation.Annotate(bcmDocument);
        }

        /// <summary>
        /// Paths pass through unchanged, so null or missing files are left to the wrapped
        /// component.
        /// </summary>
        public void Transform(string inputFilePath, string targetFilePath)
        {
            _implementation.Transform(inputFilePath, targetFilePath);
        }
    }
}
