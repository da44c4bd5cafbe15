/*
 * Adds a context-menu command that switches the CommentFilter.ActiveDocumentOnly filter, along
 * with the metadata that registers it. The metadata gives the command's id, resource text,
 * tooltip, icon and editor category, and its ActionType points the host at
 * CommentsShowActiveDocumentOnlyAction. That action receives an ICommentsRepository and shows as a
 * menu-style item. Its initial check mark comes from HasActiveFilter. On Execute it passes the
 * same filter and the current Checked value to ToggleFilter.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.CommandBars;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.Comments.Actions
{
    class CommentsShowActiveDocumentOnlyActionInfo : IActionMetaData
    {
        public string Id => "CommentsShowActiveDocumentOnlyAction";
        public string Text => StringResources.CommentsShowActiveDocumentOnlyAction;
        public string TooltipText => StringResources.CommentsShowActiveDocumentOnlyTip;
        public Icon Icon => ImageResources.Document;
        public ActionSize Size => ActionSize.SmallText;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ApplicationContextMenu;
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public System.Type ActionType
            => typeof(CommentsShowActiveDocumentOnlyAction);
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }

    class CommentsShowActiveDocumentOnlyAction : AbstractAction
    {
        readonly ICommentsRepository _repository;

        public CommentsShowActiveDocumentOnlyAction(ICommentsRepository repository)
        {
            _repository = repository;
            Style = ActionStyle.Menu;
            // This class reads the repository's filter state only here; Execute hands over the
            // current Checked value instead of asking the repository again.
            Checked = _repository.HasActiveFilter(CommentFilter.ActiveDocumentOnly);
        }

        public override void Execute()
            => _repository.ToggleFilter(CommentFilter.ActiveDocumentOnly, Checked);
    }
}
