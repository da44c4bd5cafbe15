/*
 * Finds the source-side segment that matches a target segment by looking up the same paragraph
 * unit and segment ids in the source document. A null target returns null.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    internal class DocumentStructureHelper
    {
        public static ISegmentContainerNode GetSourceSegmentNode(IFrameworkDocument sourceDocument,
            ISegmentContainerNode targetSegment)
        {
            if (targetSegment == null)
            {
                return null;
            }

            // Source and target segments share these two ids, so the pair locates the counterpart
            // regardless of its content.
            SegmentId segmentId = targetSegment.Segment.Properties.Id;
            ParagraphUnitId paragraphUnitId = targetSegment.Segment.ParentParagraphUnit.Properties.ParagraphUnitId;
            return sourceDocument.GetSegment(paragraphUnitId, segmentId);
        }
    }
}
