/*
 * Runs the Open Termbase command. It shows the client's termbase selector on the connector of the
 * termbase service while the main window is disabled. If the user confirms, the chosen connector
 * goes back to the service and one of its termbases is activated, preferring one that was not open
 * before. Either way, the finally block hides the activity bar, tells the service the dialog has
 * ended, enables the window again and clears the status message. When telemetry is on, one event
 * is recorded for each termbase that ends up in the connector.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProvidersUI;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.TMO.Interop;
using MultiTerm.Core.Telemetry;
// The client UI's selector over the connector's termbases (the terminology provider's own selector lists providers).
using TermbaseSelector = Garletor.MultiTerm.Client.UI.TermbaseSelector;

namespace Garletor.MultiTerm.Studio.Editor.Actions
{
    [StaticActionAttribute(Id = "MultiTerm.Studio.TermbaseOpenAction",
    Name = "Menu_Termbase_Open_Name",
    Description = "Menu_Termbase_Open_Description",
    Icon = "Termbase_Open_Icon",
    Category = "Category_TermEditor",
    Size = ActionSize.S),
    Shortcut(Keys.Control | Keys.O),
    MultiTerm.Desktop.Platform.CommandBars.Extensions.RibbonApplicationMenuLocationAttribute(Path = "", InsertBefore = "ApplicationMenu.Setup")]
    public class TermbaseOpenAction : AbstractStaticAction
    {
        /// <summary>
        /// The window the action works against. ExecuteExternal sets it for one run; otherwise
        /// Execute fills it from the inherited Window property when it is null.
        /// </summary>
        private Garletor.MultiTerm.Desktop.Platform.IStudioWindow _Window = null;

        /// <summary>
        /// Enables or disables the window as a control (which is what user32's EnableWindow does to it), so it works
        /// where user32 is not there, as under Mono.
        /// </summary>
        private static bool EnableWindow(IntPtr hWnd, bool bEnable)
        {
            Control window = Control.FromHandle(hWnd);
            if (window == null)
            {
                // Returns false without doing anything when no WinForms control owns the handle.
                return false;
            }
            window.Enabled = bEnable;
            return true;
        }

        /// <summary>
        /// Lets a caller run the action against a window other than its own, then clears the field
        /// again so the next run falls back to Window.
        /// </summary>
        public void ExecuteExternal(Garletor.MultiTerm.Desktop.Platform.IStudioWindow window)
        {
            _Window = window;
            Execute();
            _Window = null;
        }

        public override void Execute()
        {
            if (_Window == null)
            {
                _Window = Window;
            }

            // Takes the termbase service from the chosen window's service context, so
            // ExecuteExternal opens termbases in the external window.
            ITermbaseService termbaseService = _Window.ServiceContext.GetService<ITermbaseService>();
            Execute(termbaseService);
            // Focus is put back only after the whole open flow, the finally block included, has
            // run.
            termbaseService.SetDefaultFocus();
        }

        /// <summary>
        /// Can be called directly with a service. It still needs a window to disable and to own the
        /// dialog, so it applies the same fallback to Window.
        /// </summary>
        public void Execute(ITermbaseService termbaseService)
        {
            if (_Window == null)
            {
                _Window = Window;
            }

            Notify.Message(ResourceLibrary.GetString("Opening_Termbase"));
            // The bar stays up while the selector loads its list, and the dialog's Shown handler
            // hides it.
            ActivityBar.ShowActivityBar(ResourceLibrary.GetString("Loading_Termbase_List"));

            try
            {
                // Show Termbase Open dialog
                using (TermbaseSelector dialog = new TermbaseSelector(true))
                {
                    // Remember the termbases that were open before the dialog.
                    ITermbaseInfo[] termbasesOpened = termbaseService.Connector.Termbases.ToArray();

                    dialog.Connector = termbaseService.Connector;
                    // Mono's ShowDialog disables every open form, the activity bar on its own thread too, and a disabled
                    // form ignores its Close: the bar is enabled again so that it can close once faded.
                    ActivityBar bar = ActivityBar.ActivityBarForm;
                    dialog.Shown += (sender, e) => { ActivityBar.HideActivityBar(); if (bar != null) bar.Enabled = true; };

                    // Keeps the main window from taking input while the selector is open; the
                    // finally block turns it back on, including on cancel or error.
                    EnableWindow(_Window.NativeWindow.Handle, false);

                    if (DialogResult.OK == dialog.ShowDialog(_Window.NativeWindow))
                    {
                        // Shows the bar again to cover connector hand-over and activation, which
                        // can take a while.
                        ActivityBar.ShowActivityBar();

                        // Prefers a termbase missing from the earlier snapshot, that is, one just
                        // opened. For example, if A and B were open and the dialog leaves A, B and
                        // C, C is activated. If nothing new was added, the first termbase is used,
                        // and if the list is empty the result stays null.
                        ITermbaseInfo termbaseToActivate = dialog.Connector.Termbases.FirstOrDefault(x => !termbasesOpened.Contains(x));
                        termbaseToActivate = termbaseToActivate ?? dialog.Connector.Termbases.FirstOrDefault();

                        // The service takes over the dialog's connector before activation, so the
                        // path below is looked up against the new set.
                        termbaseService.Connector = dialog.Connector;

                        // With no termbase left, a null status is passed, which activates no
                        // termbase.
                        if (termbaseToActivate != null)
                            termbaseService.ActivateTermbase(termbaseToActivate.Path);
                        else
                            termbaseService.ActivateTermbase((TermbaseStatus)null);

                        // Telemetry
                        TelemetryTrackOpenTermbases(dialog.Connector.Termbases, dialog.ListInitialTermbasesCount);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception from the flow, including ones from activation, is reported
                // through the server connection exception dialog rather than thrown further.
                Desktop.Platform.ServerConnectionPlugin.ServerLogin.ShowConnectionException(ex, null, null);
            }
            finally
            {
                // Runs after OK, cancel and failure alike, so the bar, the window state and the
                // status text are always reset.
                ActivityBar.HideActivityBar();

                termbaseService.NotifySelectionDialogPostOpen();
                EnableWindow(_Window.NativeWindow.Handle, true);
                Notify.Message("");
            }
        }

        /// <summary>
        /// Records one event per termbase in the connector after the dialog, with allCount being
        /// the selector's initial list count and the connector's count sent as the selected count.
        /// </summary>
        private void TelemetryTrackOpenTermbases(TermbaseInfoList termbases, int allCount)
        {
            if (!Telemetry.IsEnabled)
            {
                return;
            }
            foreach (ITermbaseInfo info in termbases)
            {
                TelemetryTrackOpenTermbase(info, allCount, termbases.Count);
            }
        }

        private void TelemetryTrackOpenTermbase(ITermbaseInfo termbaseInfo, int allCount, int selCount)
        {
            // Each event reads the termbase's entries, definitions and locks, so tracking many
            // large termbases costs several reads each.
            ITermbase tb = termbaseInfo.Termbase;
            TelemetryEvent e = new TelemetryEvent("Open Termbase");
            e.AddProperty("TermbaseType", termbaseInfo.Local ? "local" : "server");
            e.AddMetric("NumberOfEntries", tb.Entries.Count);
            TelemetryHelper.AddLanguages(e, tb, true);
            TelemetryHelper.AddDescriptiveFields(e, tb);

            if (tb.Information.Size != null)
            {
                try
                {
                // The size text is expected in the form "12.5 MB": the suffix is stripped and
                // "12.5" is parsed with en-US rules, which gives the metric 12.5 whatever the
                // user's locale.
                string sizeStr = tb.Information.Size.Replace(" MB", "");
                double size = Convert.ToDouble(sizeStr, new CultureInfo("en-US"));
                e.AddMetric("TotalTermbaseSizeMBytes", size);
                }
                catch (Exception)
                {
                    // If the text cannot be parsed, the raw string is sent as a property under the
                    // same name instead of a metric.
                    e.AddProperty("TotalTermbaseSizeMBytes", tb.Information.Size);
                }
            }
            e.AddProperty("CreationDate", tb.Information.CreationDate);
            e.AddProperty("ReadOnly", tb.IsReadOnly ? "1" : "0");
            e.AddMetric("LockedCount", tb.LockedEntryInfos.Count);
            e.AddMetric("NumberOfLayoutDefinitions", tb.LayoutDefinitions.Count);
            e.AddMetric("NumberOfFilterDefinitions", tb.FilterDefinitions.Count);
            e.AddMetric("NumberOfInputModelDefinitions", tb.InputModelDefinitions.Count);
            e.AddMetric("NumberOfImportDefinitions", tb.ImportDefinitions.Count);
            e.AddMetric("NumberOfExportDefinitions", tb.ExportDefinitions.Count);
            e.AddMetric("NumberOfRecentTermbases", allCount);
            e.AddMetric("NumberOfSelectedTermbases", selCount);
            Telemetry.TrackEvent(e);
        }

    }
}
