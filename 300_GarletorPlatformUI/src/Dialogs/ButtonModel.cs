using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Platform.UI.Dialogs
{
    /// <summary>
    /// Class that represents a common model for the control buttons on a pop-up dialog
    /// </summary>
    public class ButtonModel : ViewModelBase
    {
        public string Content { get; set; }

        /// <summary>
        /// The value handed to the dialog's command when this button is pressed.
        /// </summary>
        public Buttons CommandParameter { get; set; }
        /// <summary>
        /// Set to mark the button triggered by Enter, and IsCancel the one triggered by Escape.
        /// </summary>
        public bool IsDefault { get; set; }
        public bool IsCancel { get; set; }
        public string Id { get; set; }
    }
}
