using System.Runtime.CompilerServices;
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

            return HostInElement(internalUIControl);
        }

        /// <summary>
        /// Input that is neither type gives a host with a null child. The host is made in a method of its own, so a
        /// Windows Forms control is handed on without the WPF interop assemblies being loaded (Mono has none).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Control HostInElement(IInternalUIControl internalUIControl)
        {
            return new ElementHost { Child = internalUIControl as System.Windows.UIElement };
        }
    }
}
