/*
 * File-scope comment whose versions are the comments in the file node's file properties; it has
 * segment id 0, belongs to no segment, and keeps the base's answers of not locked and an empty
 * segment text.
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
    /// A comment on a file, kept in the file's properties.
    /// </summary>
    internal class FileComment : DocumentComment
    {
        public FileComment(IFileContainerNode node, int id, bool isSource)
            : base(node, id, new SegmentId(0L), isSource)
        {
        }

        /// <summary>
        /// The cast holds because the constructor takes only a file container node and Node is that
        /// first node.
        /// </summary>
        protected override ICommentProperties Properties => ((IFileContainerNode)Node).FileProperties.Comments;

        public override CommentScope Scope => CommentScope.File;
    }
}
