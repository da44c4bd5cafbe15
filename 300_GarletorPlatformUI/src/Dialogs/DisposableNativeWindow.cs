/*
 * Disposing detaches the wrapped window handle through ReleaseHandle, without destroying that
 * window.
 */
using System.Windows.Forms;

namespace Garletor.Platform.UI.Dialogs
{
    internal class DisposableNativeWindow : NativeWindow, IDisposableWin32Window
    {
        public void Dispose()
        {
            ReleaseHandle();
        }
    }
}
