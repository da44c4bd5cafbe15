/*
 * Describes the command-bar action that deletes a comment. It shows a small icon with text in the
 * application site under the editor category, and ActionType ties it to DeleteCommentsAction.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Comments.Actions
{
    internal class DeleteCommentAsctionInfo : IActionMetaData
    {
        public string Id => "delete-comment-id";
        public string Text => StringResources.CommentActionDelete;
        public string TooltipText => StringResources.CommentActionDelete;
        public Icon Icon => ImageResources.note_delete;
        public ActionSize Size => ActionSize.SmallIconWithText;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Application;
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public System.Type ActionType => typeof(DeleteCommentsAction);
        /// <summary>
        /// The empty array declares no action locations.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
    }
}
