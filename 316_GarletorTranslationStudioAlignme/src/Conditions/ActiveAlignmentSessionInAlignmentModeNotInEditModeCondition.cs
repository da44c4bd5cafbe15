namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
    /// <summary>
    /// Checks to see if the Alignment Editor is in "Alignment" mode.
    /// NOTE: This is intended for the "main" alignment editor (not the "retrofit" alignment editor).
    /// </summary>
    internal class ActiveAlignmentSessionInAlignmentModeNotInEditModeCondition : ActiveAlignmentSessionNotInEditModeCondition
    {
        protected override bool GetValue()
        {
            // Edit mode is already excluded by the base check, so this only adds the view-mode
            // test for the main editor.
            return base.GetValue() && ActiveAlignmentSession.SessionViewMode == AlignmentSessionViewMode.Alignment;
        }
    }
}
