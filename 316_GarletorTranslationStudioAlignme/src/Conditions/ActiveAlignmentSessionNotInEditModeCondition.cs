/*
 * A condition that is true only while an alignment session is active, its editor view part exists,
 * and that view part is not in edit mode. Alongside the base events, it listens for edit-mode
 * changes on the current view part and re-evaluates through UpdateValue.
 */
using System;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
    internal class ActiveAlignmentSessionNotInEditModeCondition : ActiveAlignmentSessionCondition
    {
        protected override void RegisterEvents()
        {
            base.RegisterEvents();

            // The view part may not exist yet, in which case the subscription is skipped;
            // unregistration applies the same test.
            if (ActiveAlignmentSession != null && ActiveAlignmentSession.ViewPartReference != null &&
                ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart != null)
            {
                ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart.AlignmentEditModeActiveChanged += AlignmentEditorViewPartOnAlignmentEditModeActiveChanged;
            }
        }

        protected override void UnregisterEvents()
        {
            base.UnregisterEvents();

            if (ActiveAlignmentSession != null && ActiveAlignmentSession.ViewPartReference != null &&
                ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart != null)
            {
                ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart.AlignmentEditModeActiveChanged -= AlignmentEditorViewPartOnAlignmentEditModeActiveChanged;
            }
        }

        private void AlignmentEditorViewPartOnAlignmentEditModeActiveChanged(object sender, EventArgs eventArgs)
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
            // ActiveAlignmentSession is read without a null test, relying on base.GetValue()
            // returning false when there is no session.
            return base.GetValue() && 
                (ActiveAlignmentSession.ViewPartReference != null && ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart != null && 
                    !ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart.AlignmentEditModeActive);
        }
    }
}
