/*
 * Saves a settings template file describing the open termbases, the active termbase and, when any
 * open termbase is on a server, the active server. Execute first asks for a target path. Only then
 * does it show a wait message and activity bar, fill a new settings bundle and write it as
 * indented XML. Afterwards it hides the activity bar, re-enables the main window and clears the
 * message, even if writing fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProvidersUI;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using System.Collections.Generic;

namespace Garletor.MultiTerm.Studio.Editor.Actions.SettingsTemplate
{
    [StaticAction(
        Id = @"MultiTerm.Studio.ExportSettingsTemplateAction",
        Name = @"Menu_SettingsTemplateExport_Name",
        Description = @"Menu_SettingsTemplateExport_Description",
        Icon = "SettingsTemplate_Export_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
        TargetCommandBarSiteId = @"MultiTerm.Studio.EditorView")]
    public class ExportSettingsTemplateAction : AbstractStaticAction
    {
        /// <summary>
        /// Win32 EnableWindow, used to switch the main window back to accepting input after the
        /// export.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern bool EnableWindow(IntPtr hWnd, bool bEnable);

        const string ExportSaveDialog = "ExportSave";

        public override void Execute()
        {
            string outputPath = string.Empty;
            // A cancelled dialog leaves the path empty and GetExportPath returns false, so nothing
            // is exported.
            if (GetExportPath(out outputPath))
            {
                Notify.Message(ResourceLibrary.GetString("Please_Wait"));
                ActivityBar.ShowActivityBar(ResourceLibrary.GetString("Please_Wait"));

                var termbaseSettingsManager = new TermbaseSettingsManager();
                var bundle = SettingsUtil.CreateSettingsBundle(null, true);

                // Only termbases marked open are written, and the active termbase name is added
                // after them into the same bundle.
                ExportTermbases(bundle, termbaseSettingsManager.Settings.Where(s => s.IsOpen));
                ExportActiveTermbase(bundle, termbaseSettingsManager.ActiveTermbase);

                // The finally block covers only the file write, restoring the UI whether or not
                // serializing or writing throws.
                try
                {
                    SaveSettings(bundle, outputPath);
                }
                finally
                {
                    ActivityBar.HideActivityBar();
                    EnableWindow(this.Window.NativeWindow.Handle, true);
                    Notify.Message("");
                }
            }
        }

        private static bool GetExportPath(out string outputPath)
        {
            outputPath = string.Empty;

            var saveDialog = new SaveFileDialog();
            var fileExtension = "sdlmttpl";
            saveDialog.Filter = string.Format(ResourceLibrary.GetString("Filter_SaveExport"), fileExtension);
            // The dialog is set up from GUI settings kept under the ExportSave key, separate from
            // the import dialog's key.
            GuiSettings.LoadFileDialog(saveDialog, ExportSaveDialog);

            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                outputPath = saveDialog.FileName;
            }

            return !string.IsNullOrEmpty(outputPath);
        }

        private static void ExportTermbases(ISettingsBundle bundle, IEnumerable<TermbaseSettings> settingsList)
        {
            // Termbases are numbered from 1 in enumeration order, so three open termbases are
            // saved as 1, 2 and 3.
            int id = 1;

            foreach (var termbaseSettings in settingsList)
            {
                TermbaseSettingsUtil.SaveTermbase(termbaseSettings, id++, bundle);
            }

            // The server is written once, however many server termbases there are; with only local
            // termbases no server entry is added.
            if (0 < settingsList.Where(s => !s.Local).Count())
            {
                // There is at least one server-based termbase so export the server as well
                // Local glossaries will not benefit from this
                ExportActiveServer(bundle);
                return;
            }
        }

        private static void ExportActiveTermbase(ISettingsBundle bundle, string activeTermbase)
        {
            TermbaseSettingsUtil.SaveActiveTermbase(activeTermbase, bundle);
        }

        private static void ExportActiveServer(ISettingsBundle bundle)
        {
            var serverSettings = CommunicationSettings.Restore();
            // An empty restored server string adds nothing to the bundle.
            if (!string.IsNullOrEmpty(serverSettings))
            {
                TermbaseSettingsUtil.SaveActiveServer(serverSettings, bundle);
            }
        }

        private static void SaveSettings(ISettingsBundle bundle, string path)
        {
            var settings = new XmlWriterSettings() { Indent = true };

            // XmlWriter.Create creates or overwrites the file, and disposing the writer at the end
            // of the using block flushes it.
            using (var writer = XmlWriter.Create(path, settings))
            {
                SettingsUtil.SerializeSettingsBundle(writer, bundle);
            }
        }
    }
}
