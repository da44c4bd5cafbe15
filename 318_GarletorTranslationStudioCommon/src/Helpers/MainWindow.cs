/*
 * Brings the application's first visible top-level WinForms form to the foreground through two
 * Win32 calls.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.Implementation;
using System.Windows.Forms;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Common.Helpers
{
    public static class MainWindow
    {
        public static void BringToFront()
        {
            // When several forms qualify, the order of Application.OpenForms decides which one is
            // picked.
            var mainForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.TopLevel && f.Visible);

            // Stays IntPtr.Zero when no form qualifies, and that value is passed to both calls
            // below.
            var mainFormHandle = IntPtr.Zero;

            if (mainForm != null)
            {
                mainFormHandle = mainForm.Handle;
            }

            WindowsApi.SwitchToThisWindow(mainFormHandle, true);
            WindowsApi.SetForegroundWindow(mainFormHandle);
        }
    }
}
