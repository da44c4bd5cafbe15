namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
    /// <summary>
    /// Checks to see if the Alignment Editor is in "Retrofit" mode.
    /// NOTE: This is intended for the "retrofit" alignment editor (not the "main" alignment editor).
    /// </summary>
    internal class ActiveAlignmentSessionInRetrofitModeNotInEditModeCondition : ActiveAlignmentSessionNotInEditModeCondition
    {
        protected override bool GetValue()
        {
            // Edit mode is already excluded by the base check, so this only adds the view-mode
            // test for the retrofit editor.
            return base.GetValue() && ActiveAlignmentSession.SessionViewMode == AlignmentSessionViewMode.Retrofit;
        }
    }
}
