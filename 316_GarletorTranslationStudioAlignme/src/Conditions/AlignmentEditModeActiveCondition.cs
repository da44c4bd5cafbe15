/*
 * A condition that is true while the active session's alignment editor view part is in edit mode.
 * It re-evaluates whenever the alignment model's alignments change or the source or target
 * edit-mode alignments change. The selection-count conditions derived from it rely on these events
 * to follow the user's picks.
 */
using System;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
    internal class AlignmentEditModeActiveCondition : ActiveAlignmentSessionCondition
    {
        protected override bool GetValue()
        {
            // Same null checks on the view part as the registration code below.
            return base.GetValue() && ActiveAlignmentSession.ViewPartReference != null &&
                ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart != null &&
                ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart.AlignmentEditModeActive;
        }

        protected override void RegisterEvents()
        {
            base.RegisterEvents();

            // One handler covers three events: the model's AlignmentsChanged and the view part's
            // source and target edit-mode alignment events. AlignmentModel itself is not
            // null-checked.
            if (ActiveAlignmentSession != null && ActiveAlignmentSession.ViewPartReference != null &&
                 ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart != null)
            {
                ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart.AlignmentModel.AlignmentsChanged += AlignmentEditorViewPartOnEditModeAlignmentsChanged;
                ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart.SourceEditModeAlignmentsChanged += AlignmentEditorViewPartOnEditModeAlignmentsChanged;
                ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart.TargetEditModeAlignmentsChanged += AlignmentEditorViewPartOnEditModeAlignmentsChanged;
            }    
        }

        protected override void UnregisterEvents()
        {
            base.UnregisterEvents();

            // Must remove exactly the three handlers added in RegisterEvents; any handler left
            // attached keeps the view part holding a reference to this condition.
            if (ActiveAlignmentSession != null && ActiveAlignmentSession.ViewPartReference != null && 
                ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart != null)
            {
                ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart.AlignmentModel.AlignmentsChanged -= AlignmentEditorViewPartOnEditModeAlignmentsChanged;
                ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart.SourceEditModeAlignmentsChanged -= AlignmentEditorViewPartOnEditModeAlignmentsChanged;
                ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart.TargetEditModeAlignmentsChanged -= AlignmentEditorViewPartOnEditModeAlignmentsChanged;
            }      
        }

        /// <summary>
        /// Any of the three events triggers UpdateValue; the sender and event arguments are
        /// ignored.
        /// </summary>
        private void AlignmentEditorViewPartOnEditModeAlignmentsChanged(object sender, EventArgs e)
        {
            UpdateValue();
        }
    }
}
