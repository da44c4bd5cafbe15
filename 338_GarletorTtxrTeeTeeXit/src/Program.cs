/*
 * Starts the WinForms application only if the file type manager feature is licensed. Otherwise it
 * shows an error dialog and returns before any UI setup.
 */
using System;
using System.Windows.Forms;
using Garletor.TranslationStudioAutomation.Licensing;
using Garletor.Ttxr.TeeTeeXit.Properties;

namespace Garletor.Ttxr.TeeTeeXit
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            var isAuthorised = LicenseChecker.IsFeatureLicensed(StudioFeature.FileTypeManager);
            if (!isAuthorised)
            {
                MessageBox.Show(StringResources.LicenseErrorMessage, StringResources.PrerequisitesProblemTitle,
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Application.EnableVisualStyles();
            // This call must happen before the first window is created, so it stays ahead of
            // constructing MainForm.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
