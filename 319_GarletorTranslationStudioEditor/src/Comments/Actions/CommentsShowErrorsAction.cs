/*
 * Offers the CommentFilter.Errors filter as a context-menu command. CommentsShowErrorsActionInfo
 * carries the id, resource text, tooltip, error icon and editor category, and its ActionType leads
 * to CommentsShowErrorsAction. The action keeps the injected ICommentsRepository and sets its
 * initial check mark from whether the Errors filter is active. On Execute it sends
 * CommentFilter.Errors with the current Checked value to ToggleFilter.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.CommandBars;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.Comments.Actions
{
    class CommentsShowErrorsActionInfo : IActionMetaData
    {
        public string Id => "CommentsShowErrorAction";
        public string Text => StringResources.CommentsShowErrorAction;
        public string TooltipText => StringResources.CommentsShowErrorsTip;
        public Icon Icon => ImageResources.note_error;
        public ActionSize Size => ActionSize.SmallText;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ApplicationContextMenu;
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public System.Type ActionType
            => typeof(CommentsShowErrorsAction);
        /// <summary>
        /// No locations are listed; the getter builds a new empty array on every read.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }

    class CommentsShowErrorsAction : AbstractAction
    {
        readonly ICommentsRepository _repository;

        public CommentsShowErrorsAction(ICommentsRepository repository)
        {
            _repository = repository;
            Style = ActionStyle.Menu;
            Checked = _repository.HasActiveFilter(CommentFilter.Errors);
        }

        /// <summary>
        /// This class never assigns Checked after construction; the flag and the filter go to the
        /// repository together.
        /// </summary>
        public override void Execute()
            => _repository.ToggleFilter(CommentFilter.Errors, Checked);
    }
}
