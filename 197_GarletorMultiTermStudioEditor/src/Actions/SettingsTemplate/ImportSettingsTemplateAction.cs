/*
 * Loads a settings template file and applies it. The stored server is saved and, if not yet known,
 * logged in to; every open termbase is closed and the termbase list replaced; then the active
 * termbase is set and session termbases are restored. Execute asks for the file with an open
 * dialog, while ExecuteExternal takes a window and path from a caller. Both go through
 * ImportSettingsFrom, which closes all term windows first. LocalWindow decides which window's
 * services are used, and ExecuteExternal sets it only for the length of its import.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using static Garletor.MultiTerm.Studio.Common.MultiTermServices;
using Garletor.MultiTerm.Studio.Common.Utilities;

namespace Garletor.MultiTerm.Studio.Editor.Actions.SettingsTemplate
{
    [StaticAction(
        Id = @"MultiTerm.Studio.ImportSettingsTemplateAction", 
        Name = @"Menu_SettingsTemplateImport_Name",
        Description = @"Menu_SettingsTemplateImport_Description",
        Icon = "SettingsTemplate_Import_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
        TargetCommandBarSiteId = @"MultiTerm.Studio.EditorView")]
    public class ImportSettingsTemplateAction : AbstractStaticAction
    {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern bool EnableWindow(IntPtr hWnd, bool bEnable);

        private IStudioWindow m_window;

        /// <summary>
        /// Falls back to the action's own Window whenever no window has been set, so assigning null
        /// restores the default.
        /// </summary>
        private IStudioWindow LocalWindow
        {
            get
            {
                if (m_window == null)
                {
                    m_window = Window;
                }

                return m_window;
            }
            set { m_window = value; }
        }

        /// <summary>
        /// Key under which the open dialog's GUI settings are loaded, distinct from the export
        /// dialog's key.
        /// </summary>
        const string ImportLoadDialog = "ImportLoad";

        public override void Execute()
        {
            string inputPath = string.Empty;

            if (GetImportPath(out inputPath))
            {
                ImportSettingsFrom(inputPath);
            }
        }

        private bool GetImportPath(out string outputPath)
        {
            outputPath = string.Empty;

            var openDialog = new OpenFileDialog();
            var fileExtension = "sdlmttpl";
            openDialog.Filter = string.Format(ResourceLibrary.GetString("Filter_SaveExport"), fileExtension);
            GuiSettings.LoadFileDialog(openDialog, ImportLoadDialog);

            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                outputPath = openDialog.FileName;
            }

            // Returns false when the dialog is cancelled, because the path then stays empty.
            return !string.IsNullOrEmpty(outputPath);
        }

        /// <summary>
        /// Called by a plugin receiving the ApplySettingsTemplateEvent event to import a Settings Template from an external source (Studio)
        /// </summary>
        /// <param name="window">The Studio window</param>
        /// <param name="path">The path to the exported Settings Template file to be imported</param>
        public void ExecuteExternal(IStudioWindow window, string path)
        {
            LocalWindow = window;
            ImportSettingsFrom(path);
            // Resetting to null makes later Execute calls use the action's own Window again.
            LocalWindow = null;
        }

        private void ImportSettingsFrom(string path)
        {
            var termService = LocalWindow.ServiceContext.GetService<ITermService>();

            // All term windows are closed before any settings change, so none stays open on a
            // termbase the import closes.
            termService.RequestCloseAllTermWindows();

            ApplySettingsFromFile(path);
        }

        private void ApplySettingsFromFile(string filePath)
        {
            ISettingsBundle settings = GetBundleFrom(filePath);

            // A null bundle, from a missing or unreadable file, means no settings are changed at
            // all.
            if (settings != null)
            {
                // The server is saved and logged in to before the termbase list is replaced, and
                // the active termbase is set only after the new list is in place; session
                // termbases are restored last.
                ImportActiveServer(settings);
                ImportTermbases(settings);
                ImportActiveTermbase(settings);
                SessionUtilities.RestoreSessionTermbases();
            }
        }

        private ISettingsBundle GetBundleFrom(string filePath)
        {
            ISettingsBundle bundle = null;

            if (File.Exists(filePath))
            {
                try
                {
                    using (var reader = XmlReader.Create(filePath))
                    {
                        // Skips to the first SettingsBundle element and deserializes only its
                        // subtree, so content before it is ignored.
                        reader.ReadToFollowing("SettingsBundle");
                        bundle = SettingsUtil.DeserializeSettingsBundle(reader.ReadSubtree(), null);
                    }
                }
                catch (Exception e)
                {
                    // Any read or deserialization error is logged and swallowed, leaving the
                    // bundle null.
                    GlobalServices.LoggingService.GetLogger(typeof(IUserSettingsService).Name).Error("Error loading settings.", e);
                }
            }

            return bundle;
        }

        private void ImportTermbases(ISettingsBundle bundle)
        {
            var settingsList = TermbaseSettingsUtil.GetAllTermbaseSettings(bundle);
            // A null list leaves the open termbases and stored settings untouched.
            if (settingsList != null)
            {
                var termbaseSettingsManager = new TermbaseSettingsManager();
                var termbaseService = LocalWindow.ServiceContext.GetService<ITermbaseService>();

                // Each open termbase with a live status is closed before the stored settings list
                // is overwritten; one without a status is skipped.
                foreach (var termbaseSettings in termbaseSettingsManager.OpenTermbases)
                {
                    var termbaseStatus = termbaseService.GetTermbaseStatus(termbaseSettings.GetId());
                    if (termbaseStatus != null)
                    {
                        termbaseService.CloseTermbase(termbaseStatus);
                    }
                }

                termbaseSettingsManager.Settings = settingsList;
            }
        }

        private static void ImportActiveTermbase(ISettingsBundle bundle)
        {
            var termbase = TermbaseSettingsUtil.GetActiveTermbase(bundle);
            // An empty active termbase name keeps the current active termbase.
            if (!string.IsNullOrEmpty(termbase))
            {
                var termbaseSettingsManager = new TermbaseSettingsManager();
                
                termbaseSettingsManager.ActiveTermbase = termbase;
            }
        }

        private static void ImportActiveServer(ISettingsBundle bundle)
        {
            var serverSettings = TermbaseSettingsUtil.GetActiveServer(bundle);
            if (!string.IsNullOrEmpty(serverSettings))
            {
                // The server string is stored first, then parsed as a Uri, so it must be an
                // absolute URI.
                CommunicationSettings.Save(serverSettings);

                var serverUri = new Uri(serverSettings);
                var serverConnectionService = GlobalServices.Context.GetService<IServerConnectionService>();
                // Login is attempted only for a server the connection service does not already
                // list.
                if (!serverConnectionService.Servers.Contains(serverUri))
                {
                    // Try to login, although it may already happen in the termbase export/import
                    try
                    {
                        // LogIn receives the connector by ref and may replace it, so the result is
                        // written back to the service; any failure is ignored and the import
                        // carries on.
                        Core.Common.Interfaces.ITermbaseConnector connector = Studio.Common.MultiTermServices.TermbaseService.Connector;
                        Core.Common.Utilities.ServerLogin.LogIn(ref connector, serverUri);
                        Studio.Common.MultiTermServices.TermbaseService.Connector = connector;
                    }
                    catch { }
                }
            }
        }
    }
}
