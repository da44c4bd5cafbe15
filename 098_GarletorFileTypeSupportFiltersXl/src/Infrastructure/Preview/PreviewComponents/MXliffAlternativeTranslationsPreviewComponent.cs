/*
 * Registers the alternative translations preview for MXliff under its own component id, bound to
 * the generator with id BcmAlternativeTranslationsPreview. Segments are annotated by a new
 * MXliffBcmSegmentAnnotator on each GetAnnotator call.
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.Annotation;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.PreviewComponents
{
    /// <summary>
    /// The alternative translations preview of MXliff documents, made by its Bcm generator.
    /// </summary>
    internal class MXliffAlternativeTranslationsPreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
    {
        /// <summary>
        /// Differs from the in-context preview component's id, which shares the same base class and
        /// annotator type.
        /// </summary>
        public override string FileTypePreviewComponentId => "MXliffAlternativeTranslationsPreviewComponent";

        public override GeneratorId TargetGeneratorId => new GeneratorId("BcmAlternativeTranslationsPreview");

        public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
        {
            return new MXliffBcmSegmentAnnotator();
        }
    }
}
