/*
 * Marks the target segments that are empty and only at Draft or Unspecified confirmation, and
 * fills each one by copying the source text into it through the owning document. The name strings
 * passed to the base request come from the string resources.
 */
using Garletor.Core.Globalization;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    internal class CopyAllSourceToTargetJobRequest : AbstractTargetSegmentBatchJobRequest
    {
        public CopyAllSourceToTargetJobRequest(ITranslatableDocument document)
            : base(StringResources.TranslatableDocument_CopyAllSourceToTargetJobRequest_Name,
                StringResources.TranslatableDocument_CopyAllSourceToTargetJobRequest_OperationName, document)
        {
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so a target holding any content, such as a text node
        /// between its start and end nodes, is rejected before its confirmation level is read.
        /// </summary>
        protected override bool ShouldProcessSegment(ISegmentContainerNode targetSegmentContainerNode)
        {
            // a segment that is empty (start node points to end node of parent) and whose confirmation is either Draft/Unspecified.
            return targetSegmentContainerNode.StartNode.NextSibling == targetSegmentContainerNode.EndNode &&
                   (targetSegmentContainerNode.Segment.Properties.ConfirmationLevel ==
                       ConfirmationLevel.Draft ||
                    targetSegmentContainerNode.Segment.Properties.ConfirmationLevel ==
                    ConfirmationLevel.Unspecified);
        }

        protected override void ProcessSegment(ISegmentContainerNode targetSegmentContainerNode)
        {
            // Document is the translatable document handed to the base constructor, so every
            // segment is copied within that one document.
            Document.CopySourceToTarget(targetSegmentContainerNode);
        }
    }
}
