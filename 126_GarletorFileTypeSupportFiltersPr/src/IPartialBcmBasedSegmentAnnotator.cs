using Garletor.Core.Bcm.BcmModel;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon
{
    /// <summary>
	/// An annotator that works on BCM without resulting in a complete BCM pass.
	/// </summary>
    public interface IPartialBcmBasedSegmentAnnotator
    {
	    /// <summary>
	    /// Call order is document, then file, then that file's paragraph units.
	    /// </summary>
	    void SetCurrentDocument(Document document);

        void SetCurrentFile(File file);

        void AnnotateParagraphUnit(ParagraphUnit paragraphUnit);
	}
}
