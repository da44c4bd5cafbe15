using System;

namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// OfficeXP style combobox that has an additional action button next 
    /// to the combobox text box
    /// </summary>
    public interface ICommandBarSearchComboBox : ICommandBarComboBox
    {
        /// <summary>
        /// The text that appears in the text box when the user hasn't entered anything 
        /// or after the user hit escape to cancel the current text
        /// </summary>
        string InactiveText { get; set; }

        /// <summary>
        /// Raised when the user asks to search, separately from the TextChanged events of the base
        /// combo box.
        /// </summary>
        event EventHandler Search;
    }
}
