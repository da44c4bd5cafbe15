namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// The editor that shows a bilingual document with its source and target side by side, one
    /// edit control for each, whose rows are kept level.
    /// </summary>
    public interface ISideBySideEditor
    {
        /// <summary>
        /// The document shown; its Source and Target are the documents of the two edit controls.
        /// </summary>
        IBilingualDocument Document { get; }

        IFrameworkEditControl Source { get; }

        IFrameworkEditControl Target { get; }

        /// <summary>
        /// The side that has the keyboard focus, or null when neither has it.
        /// </summary>
        IFrameworkEditControl FocusedControl { get; }

        /// <summary>
        /// The side the user last worked in; unlike <see cref="FocusedControl"/> never null.
        /// </summary>
        IFrameworkEditControl ActiveEditControl { get; }

        /// <summary>
        /// The number of the active row, the same on both sides.
        /// </summary>
        int ActiveRowNumber { get; set; }

        TagDisplayMode TagDisplayMode { get; set; }

        bool HideHideableTags { get; set; }

        /// <summary>
        /// Scrolls the source side so the rows level with the target's selection are shown.
        /// </summary>
        void ScrollSourceToTargetSelection();
    }
}
