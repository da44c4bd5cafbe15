/*
 * A checkable command that mirrors the edit-mode flag of the active session's alignment editor
 * view part. Execute pushes the command's Checked state into the view part. A handler on the
 * service's session-change event pulls that view part's flag back into Checked, so the button
 * matches whichever session becomes active.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
    [Action(
        Id = "AlignmentEditorView_AlignmentEditModeToggleAction",
        Name = "AlignmentEditModeToggle_Name",
        Description = "AlignmentEditModeToggle_Description",
        Icon = "AlignmentEditModeToggle_Icon",
        Size = ActionSize.Small,
        Category = "Category_AlignmentEditor")]
    [Condition(typeof(ActiveAlignmentSessionCondition))]
    internal class AlignmentEditModeToggle : AbstractAction
    {
        private IAlignmentEditorService _service;

        public AlignmentEditModeToggle()
        {
            Style = ActionStyle.IconAndText;
        }

        /// <summary>
        /// The service is fetched on first use and subscribed to session changes at that same
        /// moment, so the handler is attached once per instance.
        /// </summary>
        private IAlignmentEditorService Service
        {
            get
            {
                if (_service == null)
                {
                    _service = Window.ServiceContext.GetService<IAlignmentEditorService>();
                    _service.ActiveAlignmentSessionChanged += ServiceOnActiveAlignmentSessionChanged;
                }
                return _service;
            }
        }

        public override void Execute()
        {
            if (!Enabled)
            {
                return;
            }

            Service.ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart.AlignmentEditModeActive = Checked;
        }

        private void ServiceOnActiveAlignmentSessionChanged(object sender, SessionChangedEventArgs e)
        {
            var enabled = Enabled;

            // Updates only when a new session with a view part exists and its flag differs from
            // Checked. Enabled is set to true for the assignment and then restored to its earlier
            // value.
            if (e != null && e.NewActiveSession != null && e.NewActiveSession.ViewPartReference != null && 
                e.NewActiveSession.ViewPartReference.AlignmentEditorViewPart != null && 
                Checked != Service.ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart.AlignmentEditModeActive)
            {
                Enabled = true;
                Checked = Service.ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart.AlignmentEditModeActive;
                Enabled = enabled;
            }
        }
    }
}
