/*
 * Segment-scope comment whose versions are read from the comment marker of its comment container
 * node; it counts as locked when the segment holding that container is locked, and it shows its
 * segment id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Comments
{
    /// <summary>
    /// A comment on a whole segment: its comment container wraps the segment's content.
    /// </summary>
    internal class SegmentComment : DocumentComment
    {
        public SegmentComment(ICommentContainerNode node, int id, SegmentId segmentId, bool isSource)
            : base(node, id, segmentId, isSource)
        {
        }

        protected override ICommentProperties Properties => ((ICommentContainerNode)Node).CommentMarker.Comments;

        public override CommentScope Scope => CommentScope.Segment;

        /// <summary>
        /// Makes a new utility service on each call and checks only the first node's segment.
        /// </summary>
        public override bool IsLocked() => new CommentUtilityService().SegmentContainingCommentContainerIsLocked((ICommentContainerNode)Node);

        public override string GetSegmentDisplayString() => SegmentId.Id;
    }
}
