namespace Garletor.TranslationStudio.AlignmentEditor.GoTo
{
    /// <summary>
    /// Triggers the visibility of "Go To" view.
    /// </summary>
    public class ShowAlignmentGoToViewEvent
    {
        /// <summary>
        /// SetFocus is fixed at construction, so each request to show the view carries its own
        /// focus choice.
        /// </summary>
        public ShowAlignmentGoToViewEvent(bool setFocus)
        {
            SetFocus = setFocus;
        }

        /// <summary>
        /// Set focus on go to pane
        /// </summary>
        public bool SetFocus { get; }
    }
}
