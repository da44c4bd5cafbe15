/*
 * Paragraph-scope comment whose versions are the comments in its paragraph unit's properties; it
 * gets segment id 0 because it is tied to no single segment, and is never reported as locked.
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
    /// A comment on a paragraph unit, kept in its properties.
    /// </summary>
    internal class ParagraphComment : DocumentComment
    {
        public ParagraphComment(IParagraphUnitContainerNode node, int id, bool isSource)
            : base(node, id, new SegmentId(0L), isSource)
        {
        }

        /// <summary>
        /// The cast holds because the constructor takes only a paragraph unit container node, which
        /// stays the first node.
        /// </summary>
        protected override ICommentProperties Properties => ((IParagraphUnitContainerNode)Node).ParagraphUnit.Properties.Comments;

        public override CommentScope Scope => CommentScope.Paragraph;
    }
}
