/*
 * Wraps a control shown in a popup, and RequestClosePopup lets the content ask its host to close
 * it.
 */
using System;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface IPopupControl
    {
        Control Control { get; }

        event EventHandler RequestClosePopup;
    }
}
