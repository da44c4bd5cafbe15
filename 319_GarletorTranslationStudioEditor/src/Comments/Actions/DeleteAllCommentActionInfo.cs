/*
 * Describes the command-bar action that deletes all comments: its id, its label and tooltip, a
 * large icon with text, the editor category, and the DeleteAllCommentsAction type the metadata
 * points to.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Comments.Actions
{
    internal class DeleteAllCommentActionInfo : IActionMetaData
    {
        public string Id => "delete-all-comments-id";
        public string Text => StringResources.CommentActionDeleteAll;
        public string TooltipText => StringResources.CommentActionDeleteAll;
        public Icon Icon => ImageResources.note_deleteAll;
        public ActionSize Size => ActionSize.LargeIconWithText;
        /// <summary>
        /// It targets the application site with no site id, and Locations is an empty array, so no
        /// action locations are declared.
        /// </summary>
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Application;
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public System.Type ActionType => typeof(DeleteAllCommentsAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
    }
}
