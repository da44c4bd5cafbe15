/*
 * Imports data into the active maintenance session's translation memory from a command on the same
 * TranslationMemoryManagerView working-view bar. The constructor receives the management service,
 * studio window and message service. The instance Execute forwards them to a static Execute, which
 * refuses to import while edits are unsaved. Otherwise it passes the native window to the import
 * call. On success it reloads the first result page and refreshes the memory explorer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Same shape as the export metadata, differing only in identifier, texts, icon and action
    /// type.
    /// </summary>
    internal class ImportToActiveMaintenanceSessionActionMetaData : IActionMetaData
    {
        public string Id => "Maintenance_ImportToActiveMaintenanceSessionAction";

        public string Text => StringResources.Maintenance_ImportToActiveMaintenanceSessionAction_Text;

        public string TooltipText => StringResources.Maintenance_ImportToActiveMaintenanceSessionAction_ToolTip;

        public Icon Icon => ImageResources.Import;

        public ActionSize Size => ActionSize.SmallWithText;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.WorkingView;

        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";

        public string Category => StringResources.Category_TMManagement;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ImportToActiveMaintenanceSessionAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    internal class ImportToActiveMaintenanceSessionAction : AbstractAction
    {
		/// <summary>
		/// Static, and overwritten by every constructor call, so the static Execute can reach the
		/// service. That method therefore needs an instance to have been constructed first, and it
		/// uses the service from the most recently constructed instance.
		/// </summary>
		private static ITranslationMemoryManagementService _tmmService;
        private readonly IStudioWindow _studioWindow;
        private readonly IMessageService _messageService;

        public ImportToActiveMaintenanceSessionAction(ITranslationMemoryManagementService tmmService,
            IStudioWindow studioWindow, IMessageService messageService)
        {
            _tmmService = tmmService;
            _studioWindow = studioWindow;
            _messageService = messageService;
        }

        public static void Execute(IMaintenanceSession maintenanceSession, IMessageService messageService, IStudioWindow studioWindow)
        {
            if (maintenanceSession == null)
            {
                return;
            }
            // With unsaved edits the import is skipped and the user is told about the pending
            // changes instead.
            if (maintenanceSession.HasPendingChanges)
            {
                messageService.ShowInformation(StringResources.Maintenance_CannotPerformAction_PendingChanges);
                return;
            }

            // The returned flag gates the reload below, so a failed or declined import leaves the
            // view as it was.
            var importSuccessful = maintenanceSession.TmLanguageDirectionManagementObject.Import(studioWindow.NativeWindow);

            if (importSuccessful)
            {
                // Reloads the first page of results so the session reflects the imported entries.
                maintenanceSession.SearchFirstPage();

                // The view and its explorer may be absent; both are checked before refreshing.
                if (_tmmService.TranslationMemoryManagerView != null
                    && _tmmService.TranslationMemoryManagerView.TranslationMemoryExplorer != null)
                {
                    _tmmService.TranslationMemoryManagerView.TranslationMemoryExplorer.Refresh();
                }
            }
        }

        public override void Execute()
        {
            // The null-conditional covers a service that was never set. A null session makes the
            // static Execute return at once.
            var activeMaintenanceSession = _tmmService?.ActiveMaintenanceSession;
            Execute(activeMaintenanceSession, _messageService, _studioWindow);
        }   
    }
}
