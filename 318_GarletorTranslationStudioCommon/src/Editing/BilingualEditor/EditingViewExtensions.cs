using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Common.Editing.BilingualEditor
{
    /// <summary>
    /// What the editor's workers ask of a document's editing view and of its segments: the content range inside a
    /// segment, the removal of the hidden tags of a range of the target, and the properties of the file a segment
    /// pair belongs to.
    /// </summary>
    public static class EditingViewExtensions
    {
        /// <summary>
        /// The range from the segment's first content to its end; null for an empty segment.
        /// </summary>
        public static ContentRange GetInternalSegmentRange(this ISegmentContainerNode segmentContainer)
        {
            return FilterFrameworkUtilities.GetInternalSegmentRange(segmentContainer);
        }

        /// <summary>
        /// Removes the tags the view's target doesn't display from the range; nothing without a range or a
        /// side-by-side view.
        /// </summary>
        public static void CleanHiddenTagsInTarget(this IDocumentViewReference view, ContentRange range)
        {
            if (range == null)
            {
                return;
            }
            (view as ISideBySideDocumentEditingView)?.TargetEditControl?.CleanHiddenTags(range);
        }

        /// <summary>
        /// The properties of the file whose paragraph holds the segment pair, as the view's target shows it; null
        /// when the view doesn't show the pair's paragraph.
        /// </summary>
        public static IFileProperties GetFileProperties(this IDocumentViewReference view, ISegmentPair segmentPair)
        {
            var paragraphUnit = segmentPair?.Target?.ParentParagraphUnit ?? segmentPair?.Source?.ParentParagraphUnit;
            var document = (view as ISideBySideDocumentEditingView)?.TargetEditControl?.Document;
            if (paragraphUnit == null || document == null)
            {
                return null;
            }
            for (IAbstractContainerNode node = document.GetParagraph(paragraphUnit.Properties.ParagraphUnitId); node != null; node = node.Parent)
            {
                if (node is IFileContainerNode fileContainer)
                {
                    return fileContainer.FileProperties;
                }
            }
            return null;
        }
    }
}
