/*
 * Provides the context-menu command that deletes the selected comment, plus metadata that
 * registers it under the editor category. DeleteCommentAction stores the editor service, the
 * comment operation executer and the comments repository. It recomputes Enabled whenever the
 * selected comment changes, the active document changes, or a markup display mode change event
 * arrives. Execute hands the repository's selected comment to the executer's DeleteComment.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Garletor.TranslationStudio.Editor.Comments.Actions
{
    class DeleteCommentActionInfo : IActionMetaData
    {
        public string Id => "delete-comment-id";
        public string Text => StringResources.CommentActionDelete;
        public string TooltipText => StringResources.CommentActionDelete;
        public Icon Icon => ImageResources.note_delete;
        public ActionSize Size => ActionSize.SmallText;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ApplicationContextMenu;
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public System.Type ActionType
            => typeof(DeleteCommentAction);
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }

    class DeleteCommentAction : AbstractAction
    {
        readonly IEditorService _editorService;
        readonly ICommentOperationExecuter _operationExecuter;
        readonly ICommentsRepository _repository;

        public DeleteCommentAction(IEditorService editorService, ICommentOperationExecuter operationExecuter, IEventAggregator eventAggregator, ICommentsRepository repository)
        {
            _editorService = editorService;
            _operationExecuter = operationExecuter;
            _repository = repository;
            _repository.SelectedCommentChanged += _repository_SelectedCommentChanged;
            _editorService.ActiveDocumentChanged += _editorService_ActiveDocumentChanged;
            // The event aggregator is used only for this subscription and is not kept in a field.
            eventAggregator.GetEvent<MarkupDisplayModeChangedEvent>().Subscribe((o) => { UpdateAction(); });
            // The starting state applies the same rule as later updates.
            UpdateAction();
        }

        void _repository_SelectedCommentChanged(object sender, System.EventArgs e) => UpdateAction();

        /// <summary>
        /// Execute does not re-check the Enabled conditions itself.
        /// </summary>
        public override void Execute()
            => _operationExecuter.DeleteComment(_repository.SelectedComment);

        /// <summary>
        /// Enabled requires all four conditions: show-original mode off, a selected comment, that
        /// comment not locked, and not a source comment. The null check comes before IsLocked and
        /// IsSource, so short-circuiting keeps those calls off a null comment. For example, a
        /// selected, unlocked comment whose IsSource is true still leaves the command disabled.
        /// </summary>
        void UpdateAction()
            => Enabled = !_operationExecuter.IsShowOriginalEnabled() && _repository.SelectedComment != null && !_repository.SelectedComment.IsLocked() && !_repository.SelectedComment.IsSource;

        void _editorService_ActiveDocumentChanged(IDocument document) => UpdateAction();
    }
}
