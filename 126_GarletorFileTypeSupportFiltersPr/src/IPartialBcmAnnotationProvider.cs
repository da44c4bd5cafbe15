namespace Garletor.FileTypeSupport.Filters.PreviewCommon
{
    /// <summary>
    /// This is meant to be implemented by a <see cref="IPreviewTransformationComponent"/> that wants
    /// to use the <see cref="IPartialBcmBasedSegmentAnnotator"/> infrastructure.
    /// </summary>
    public interface IPartialBcmAnnotationProvider
    {
        /// <summary>
        /// Supplies the annotator used for partial, paragraph-by-paragraph annotation.
        /// </summary>
        IPartialBcmBasedSegmentAnnotator GetAnnotator();
    }
}
