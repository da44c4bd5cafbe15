/*
 * Declares, through the DynamicAction attribute, a check-button action on Ctrl+Alt+F10 that turns
 * change tracking on or off for the target side of the active side-by-side editor. On a view
 * change, Checked is copied from the target's TrackChanges. Execute writes Checked back when the
 * two differ.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Implementation.Editor;
using System.Windows.Forms;


namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    /// <summary>
    /// Its metadata comes from this attribute rather than an IActionMetaData class, and it targets
    /// the translatabledocumenteditor site instead of EditorView.
    /// </summary>
    [DynamicAction(Id = "ReviewAction_TrackChanges_Toggle", Name = "TrackChangesToggleAction_Name", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Application, TargetCommandBarSiteId = "translatabledocumenteditor", Category = "Category_Editor_TrackChanges", Size = ActionSize.SmallIconAndText)]    
    [Shortcut(Keys.Control | Keys.Alt | Keys.F10)]
    public class TrackChangesToggleAction : AbstractActiveDocumentEditingViewAction
    {
        public TrackChangesToggleAction(IEditorService editorService)
            : base("ReviewAction_TrackChanges_Toggle", StringResources.TrackChangesToolBar_ToggleTrackChanges, editorService)
        {
            Style = ActionStyle.CheckButton;
            ToolTipText = StringResources.TrackChangesToolBar_ToggleTrackChanges_ToolTip;
            Icon = ImageResources.TrackChangesToggle;
            Size = ActionSize.SmallIconAndText;
            UpdateAction();
        }

        protected override void OnActiveViewChanged()
        {
            base.OnActiveViewChanged();
            // Checked is synced only for an enabled action with a concrete side-by-side view;
            // otherwise it keeps its last value.
            if (Enabled && SideBySideDocumentEditingView != null)
            {
                Checked = SideBySideDocumentEditingView.SideBySideEditor.Target.TrackChanges;
            }
        }

        protected override bool IsActionEnabled()
        {
            return base.IsActionEnabled() && ActiveSideBySideEditingView != null;
        }

        /// <summary>
        /// This interface cast decides enablement, while the concrete-class cast below is the one
        /// Execute and OnActiveViewChanged use to reach SideBySideEditor.
        /// </summary>
        private ISideBySideDocumentEditingView ActiveSideBySideEditingView
        {
            get { return ActiveEditingView as ISideBySideDocumentEditingView; }
        }

        private SideBySideDocumentEditingView SideBySideDocumentEditingView
        {
            get { return ActiveEditingView as SideBySideDocumentEditingView; }
        }
        #region Actions Members

        public override void Execute()
        {
            // Checked is taken as the wanted state; when it already matches TrackChanges, nothing
            // is written. Whenever tracking does change, on or off, TQAMode is set false first.
            if (SideBySideDocumentEditingView != null &&
                SideBySideDocumentEditingView.SideBySideEditor.Target.TrackChanges != Checked)
            {
                SideBySideDocumentEditingView.SideBySideEditor.Target.TQAMode = false;
                SideBySideDocumentEditingView.SideBySideEditor.Target.TrackChanges = Checked;
            }
        }
        #endregion
    }
}
