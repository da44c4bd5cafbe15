/*
 * Exposes the CommentFilter.Warnings filter as a context-menu command. The metadata class provides
 * the id, resource text, tooltip, warning icon and editor category, and its ActionType selects
 * CommentsShowWarningsAction. That action stores the injected ICommentsRepository, starts checked
 * only if the Warnings filter is already active, and on Execute passes CommentFilter.Warnings and
 * its present Checked value to the repository's ToggleFilter.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.CommandBars;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.Comments.Actions
{
    class CommentsShowWarningsActionInfo : IActionMetaData
    {
        public string Id => "CommentsShowWarningAction";
        public string Text => StringResources.CommentsShowWarningAction;
        public string TooltipText => StringResources.CommentsShowWarningsTip;
        public Icon Icon => ImageResources.note_warning;
        public ActionSize Size => ActionSize.SmallText;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ApplicationContextMenu;
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public System.Type ActionType
            => typeof(CommentsShowWarningsAction);
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }

    class CommentsShowWarningsAction : AbstractAction
    {
        readonly ICommentsRepository _repository;

        public CommentsShowWarningsAction(ICommentsRepository repository)
        {
            _repository = repository;
            Style = ActionStyle.Menu;
            Checked = _repository.HasActiveFilter(CommentFilter.Warnings);
        }

        /// <summary>
        /// The Checked flag is passed through unchanged; this class does not alter it before or
        /// after the call.
        /// </summary>
        public override void Execute()
            => _repository.ToggleFilter(CommentFilter.Warnings, Checked);
    }
}
