using Garletor.Core.Globalization;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// Empties the targets that are not confirmed (draft or unspecified), as one edit.
    /// </summary>
    internal class ClearUnconfirmedTargetSegmentsJobRequest : AbstractTargetSegmentBatchJobRequest
    {
        public ClearUnconfirmedTargetSegmentsJobRequest(ITranslatableDocument document)
            : base(StringResources.TranslatableDocument_ClearUnconfirmedTargetSegmentsJobRequest_Name,
                StringResources.TranslatableDocument_ClearUnconfirmedTargetSegmentsJobRequest_OperationName, document)
        {
        }

        protected override bool ShouldProcessSegment(ISegmentContainerNode targetSegmentContainerNode)
        {
            // a segment that is not empty and whose confirmation is either Draft/Unspecified.
            return targetSegmentContainerNode.StartNode.NextSibling != targetSegmentContainerNode.EndNode &&
                   (targetSegmentContainerNode.Segment.Properties.ConfirmationLevel == ConfirmationLevel.Draft ||
                    targetSegmentContainerNode.Segment.Properties.ConfirmationLevel == ConfirmationLevel.Unspecified);
        }

        protected override void ProcessSegment(ISegmentContainerNode targetSegmentContainerNode)
        {
            Document.ClearTargetSegment(targetSegmentContainerNode, false);
        }
    }
}
