/*
 * Carries one Windows Forms control, set once at construction, as a theme event's payload.
 */
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Themes
{
    public class WinFormControlThemeEvent
    {
        public Control WinFormControl { get; private set; }

        public WinFormControlThemeEvent(Control control)
        {
            WinFormControl = control;
        }
    }
}
