/*
 * Describes the edit-comment action as a large icon with text in the context menu of the
 * "EditorView" site, under the editor category, with EditCommentAction as its action type.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Comments.Actions
{
    internal class EditCommentActionInfo : IActionMetaData
    {
        public string Id => "edit-comment-id";
        /// <summary>
        /// The label and tooltip use different string resources, so changing one does not change
        /// the other.
        /// </summary>
        public string Text => StringResources.CommentAction;
        public string TooltipText => StringResources.CommentActionEdit;
        public Icon Icon => ImageResources.note_edit;
        public ActionSize Size => ActionSize.LargeIconWithText;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ContextMenu;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public System.Type ActionType => typeof(EditCommentAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
    }
}
