/*
 * Checks the Basic feature license before anything else, showing an error box and exiting if it is
 * missing, and otherwise runs Form1 as the main window.
 */
using Garletor.TranslationStudioAutomation.Licensing;
using Garletor.Utilities.SDLXLIFFConvertor.WinUI.Properties;
using System;
using System.Windows.Forms;

namespace Garletor.Utilities.SDLXLIFFConvertor.WinUI
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (!LicenseChecker.IsFeatureLicensed(StudioFeature.Basic))
            {
                MessageBox.Show(Resources.LicenseErrorMessage, Resources.PrerequisitesProblemTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // These defaults must be set before any window exists; the message box above only
            // appears on the path that returns.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
