/*
 * Registers the in-context MXliff preview with the generator whose id is BcmPreview, annotating
 * segments with a new MXliffBcmSegmentAnnotator from each GetAnnotator call.
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.Annotation;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.PreviewComponents
{
    /// <summary>
    /// The in-context preview of MXliff documents, made by the Bcm preview generator.
    /// </summary>
    internal class MXliffPreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
    {
        public override string FileTypePreviewComponentId => "MXliffFileTypePreviewComponent";

        /// <summary>
        /// Beside the component id, this generator id is the only thing that sets it apart from the
        /// alternative translations component.
        /// </summary>
        public override GeneratorId TargetGeneratorId => new GeneratorId("BcmPreview");

        public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
        {
            return new MXliffBcmSegmentAnnotator();
        }
    }
}
