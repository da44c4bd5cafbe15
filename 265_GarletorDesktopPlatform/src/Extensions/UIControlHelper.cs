using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace Garletor.Desktop.Platform.Extensions
{
    public static class UIControlHelper
    {
        /// <summary>
        /// Wraps WPF elements in an ElementHost; a WinForms control is returned as it is.
        /// </summary>
        public static Control GetWinformsControl(this IInternalUIControl internalUIControl)
        {
            var winformsControl = internalUIControl as Control;
            if (winformsControl != null)
            {
                return winformsControl;
            }

            // Input that is neither type gives a host with a null child.
            var elementHost = new ElementHost { Child = internalUIControl as System.Windows.UIElement };
            return elementHost;
        }
    }
}
