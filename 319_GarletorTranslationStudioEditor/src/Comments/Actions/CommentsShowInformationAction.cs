/*
 * Makes the CommentFilter.Information filter available as a context-menu command.
 * CommentsShowInformationActionInfo describes the command with its id, resource text, tooltip,
 * information icon and editor category, and names CommentsShowInformationAction as the type to
 * create. The action holds the repository it was built with, shows as a menu-style item checked
 * according to HasActiveFilter(CommentFilter.Information), and on Execute calls ToggleFilter with
 * that filter and the current Checked value.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.CommandBars;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.Comments.Actions
{
    class CommentsShowInformationActionInfo : IActionMetaData
    {
        public string Id => "CommentsShowInformationAction";
        public string Text => StringResources.CommentsShowInformation;
        public string TooltipText => StringResources.CommentsShowInformationTip;
        public Icon Icon => ImageResources.note_information;
        public ActionSize Size => ActionSize.SmallText;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ApplicationContextMenu;
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public System.Type ActionType
            => typeof(CommentsShowInformationAction);
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }

    class CommentsShowInformationAction : AbstractAction
    {
        readonly ICommentsRepository _repository;

        public CommentsShowInformationAction(ICommentsRepository repository)
        {
            _repository = repository;
            Style = ActionStyle.Menu;
            // The initial check mark is taken once from the repository; nothing else in this class
            // reads the filter state again.
            Checked = _repository.HasActiveFilter(CommentFilter.Information);
        }

        public override void Execute()
            => _repository.ToggleFilter(CommentFilter.Information, Checked);
    }
}
