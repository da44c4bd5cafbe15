using System.Windows.Forms;

namespace Garletor.Platform.Interfaces.UI
{
    /// <summary>
    /// Handles a click on one of a button panel's buttons; <paramref name="buttonType"/> tells which.
    /// </summary>
    public delegate void ButtonClickEventHandler(Button sender, Buttons buttonType);
}
