/*
 * Range-scope comment whose versions are read from the comment marker of its first comment
 * container node; it can span further containers added through AddNode. It counts as locked when
 * the segment holding that first container is locked, and it shows its segment id in the segment
 * column.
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
    /// A comment on a range of content, which may run over several comment containers.
    /// </summary>
    internal class RangeComment : DocumentComment
    {
        public RangeComment(ICommentContainerNode node, int id, SegmentId segmentId, bool isSource)
            : base(node, id, segmentId, isSource)
        {
        }

        protected override ICommentProperties Properties => ((ICommentContainerNode)Node).CommentMarker.Comments;

        public override CommentScope Scope => CommentScope.Range;

        /// <summary>
        /// A new utility service is made on each call, and only the first node's segment is
        /// checked, not the segments of any added nodes.
        /// </summary>
        public override bool IsLocked() => new CommentUtilityService().SegmentContainingCommentContainerIsLocked((ICommentContainerNode)Node);

        public override string GetSegmentDisplayString() => SegmentId.Id;
    }
}
