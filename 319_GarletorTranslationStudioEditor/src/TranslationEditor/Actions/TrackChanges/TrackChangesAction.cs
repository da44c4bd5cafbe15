/*
 * Ctrl+Alt+F10 toggle that turns track changes on or off for the target side of the side-by-side
 * editor. It shares a dynamic contextual menu, the parent command bar of the editor's TQA menu,
 * with the TQA action, and only one of the two can be active at a time. Track changes cannot be
 * turned on while the document contains TQAs: a warning is shown and the action is unchecked. When
 * the active document changes, OnActiveDocumentChanged resets TQA mode, recomputes Checked and
 * then runs Execute with a contextual origin. Listeners learn about every switch through
 * TrackChangesModeChanged.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    using Garletor.Desktop.Platform.CommandBars;
    using Garletor.Desktop.Platform.Services;
    using Garletor.TranslationStudio.Api.Editor;
    using Garletor.TranslationStudio.Api.Implementation.Editor;
    using Garletor.TranslationStudio.Editor.TQA.Actions;
    using Garletor.TranslationStudio.Editor.Util;
    using System;
    using System.Windows.Forms;

    [Shortcut(Keys.F10 | Keys.Control | Keys.Alt)]
    public class TrackChangesAction : AbstractActiveDocumentEditingViewAction, IOriginAwareAction
    {
        /// <summary>
        /// Raised each time Execute switches the target editor's TrackChanges flag on or off.
        /// </summary>
        public event EventHandler TrackChangesModeChanged;

        private readonly IMessageService _messageService;
        private readonly IEditorPreferences _editorPreferences;
        private readonly IActionService _actionService;
        private readonly ITranslatableDocumentEditor _editor;
        /// <summary>
        /// Set to false just before Execute changes Checked itself. The next Execute call then
        /// skips the activation checks, only resets the flag to true and refreshes the menu if
        /// Checked.
        /// </summary>
        private bool _checkIfCanBeActivated = true;

        public TrackChangesAction(IEditorService editorService, IMessageService messageService, IEditorPreferences editorPreferences, IActionService actionService, ITranslatableDocumentEditor editor) : base("ReviewAction_TrackChanges", StringResources.TrackChangesToolBar_ToggleTrackChanges, editorService)
        {
            Style = Platform.Interfaces.CommandBars.ActionStyle.ImageAndText;
            _messageService = messageService;
            _editorPreferences = editorPreferences;
            _actionService = actionService;
            _editor = editor;
        }

        protected override void OnInit()
        {
            base.OnInit();

            UpdateAction();
        }

        protected override void OnActiveDocumentChanged()
        {
            base.OnActiveDocumentChanged();

            var activeDocument = ActiveDocument;
            // A document becomes active when its view part is added, before its side-by-side view has its editor.
            if (activeDocument != null && SideBySideDocumentEditingView?.SideBySideEditor != null && !RevisionMarkerFinderVisitor.DoesDocumentContainTQAs(activeDocument))
            {
                SideBySideDocumentEditingView.SideBySideEditor.Target.TQAMode = false;

                // A checked and enabled TQA action is unchecked and executed so that TQA mode is
                // switched off through its own logic.
                var tqAction = _actionService.GetAction("TQAAction_Sub");
                if (tqAction is TQAAction action && action.Checked && action.Enabled)
                {
                    action.Checked = false;
                    action.Execute(ActionOrigin.Contextual);
                }

                // When another action is current in the shared menu, this toggle starts unchecked.
                // Otherwise its state comes from the document's review mode in the user's
                // track-changes settings.
                if (_editor.TQAMenu?.ParentCommandBar is ICommandBarDynamicActionMenu dynamicMenu && dynamicMenu.CurrentAction.Id != Id)
                {
                    dynamicMenu.AllowCurrentActionChange = true;
                    base.Checked = false;
                }
                else
                {
                    base.Checked = RevisionMarkerFinderVisitor.GetReviewModeFromSettings(activeDocument, _editorPreferences.TrackChangesUserSettings);
                }
                Execute(ActionOrigin.Contextual);
            }
        }

        protected override bool IsActionEnabled()
        {
            // Enabled only in a side-by-side editing view, because Execute works through its
            // SideBySideEditor.
            return base.IsActionEnabled() && ActiveEditingView is ISideBySideDocumentEditingView;
        }

        private SideBySideDocumentEditingView SideBySideDocumentEditingView => ActiveEditingView as SideBySideDocumentEditingView;

        public override void Execute()
        {
            // Passes Unknown, which Execute(origin) rejects at once, so the parameterless call
            // never changes any state.
            Execute(ActionOrigin.Unknown);
        }

        public void Execute(ActionOrigin origin)
        {
            var activeDocument = ActiveDocument;

            if (origin == ActionOrigin.Unknown)
                return;

            // Without the shared dynamic menu there is nothing to keep in step, so no state is
            // changed.
            if (!(_editor.TQAMenu?.ParentCommandBar is ICommandBarDynamicActionMenu contextualMenu))
                return;

            bool updateMenu = false;
            if (_checkIfCanBeActivated)
            {
                // Activation is checked when this toggle is checked, or when another action is the
                // menu's current one and this one is being selected.
                if (Checked || Id != contextualMenu.CurrentAction.Id)
                {
                    // Example: the TQA action is current, Checked is false and the document has no
                    // TQAs. Track changes is turned on, the other menu actions are unchecked, the
                    // guard is cleared and Checked becomes true. The menu then shows checked, and
                    // the final block leaves track changes on.
                    if (!RevisionMarkerFinderVisitor.DoesDocumentContainTQAs(activeDocument))
                    {
                        contextualMenu.AllowCurrentActionChange = true;
                        SideBySideDocumentEditingView.SideBySideEditor.Target.TQAMode = false;
                        SideBySideDocumentEditingView.SideBySideEditor.Target.TrackChanges = true;
                        OnTrackChangesActionModeChanged();

                        if (Id != contextualMenu.CurrentAction.Id)
                        {
                            foreach (var action in contextualMenu.Actions)
                            {
                                if (Id != action.Id && action.Action.Checked)
                                    action.Action.Checked = false;
                            }

                            if (!Checked)
                            {
                                _checkIfCanBeActivated = false;
                                Checked = true;
                            }
                        }
                        updateMenu = true;
                    }
                    else
                    {
                        // TQAs and tracked revisions conflict, so the menu may not switch to this
                        // action and the toggle is forced off. The block at the end then turns
                        // track changes off.
                        contextualMenu.AllowCurrentActionChange = false;
                        _messageService.ShowWarning(StringResources.TranslatableDocument_RevisionsConflict_TQA, StringResources.TranslatableDocument_RevisionsConflict_Warning_Title);

                        if (Checked)
                        {
                            _checkIfCanBeActivated = false;
                            Checked = false;
                        }
                    }
                }
                else
                {
                    // Unchecked while already current: only the menu display is refreshed, and the
                    // final block turns track changes off.
                    updateMenu = true;
                }
            }
            else
            {
                _checkIfCanBeActivated = true;
                if (Checked)
                    updateMenu = true;
            }

            if (updateMenu)
            {
                // The menu's checked state mirrors this toggle, and AllowToggle is cleared so the
                // menu does not flip it on its own.
                contextualMenu.AllowToggle = false;
                contextualMenu.Checked = Checked;
            }

            // Every path that ends unchecked turns track changes off and raises the event, even
            // when it was already off.
            if (!Checked)
            {
                SideBySideDocumentEditingView.SideBySideEditor.Target.TrackChanges = false;
                OnTrackChangesActionModeChanged();
            }
        }

        private void OnTrackChangesActionModeChanged()
        {
            TrackChangesModeChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
