namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Determines whether the combo boxes in a command bar are editable.
    /// </summary>
    public enum CommandBarComboBoxDropDownStyle
    {
        /// <summary>
        /// The text portion is editable.
        /// </summary>
        DropDown,
        /// <summary>
        /// The user cannot directly edit the text portion.
        /// </summary>
        DropDownList,
        /// <summary>
        /// The list is always shown below the editable text portion.
        /// </summary>
        Simple
    }
}
