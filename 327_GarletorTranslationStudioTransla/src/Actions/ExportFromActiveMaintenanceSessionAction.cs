/*
 * Exports the translation memory of the active maintenance session from a command on the
 * TranslationMemoryManagerView working-view bar. The metadata class describes the command to the
 * platform and names the action type through ActionType. The action takes the active session from
 * the management service and passes it to a static Execute. That method will not export while the
 * session has unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Host-facing description of the command: users can see it and reassign its shortcut.
    /// </summary>
    internal class ExportFromActiveMaintenanceSessionActionMetaData : IActionMetaData
    {
        /// <summary>
        /// Fixed identifier string for this command, distinct from the import command's identifier.
        /// </summary>
        public string Id => "Maintenance_ExportFromActiveMaintenanceSessionAction";

        public string Text => StringResources.Maintenance_ExportFromActiveMaintenanceSessionAction_Text;

        public string TooltipText => StringResources.Maintenance_ExportFromActiveMaintenanceSessionAction_ToolTip;

        public Icon Icon => ImageResources.Export;

        public ActionSize Size => ActionSize.SmallWithText;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.WorkingView;

        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";

        public string Category => StringResources.Category_TMManagement;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ExportFromActiveMaintenanceSessionAction);

        /// <summary>
        /// Empty, so the command is placed only through the target site and site id above.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    internal class ExportFromActiveMaintenanceSessionAction : AbstractAction
    {
        private readonly ITranslationMemoryManagementService _tmmService;

        public ExportFromActiveMaintenanceSessionAction(ITranslationMemoryManagementService tmmService)
        {
            _tmmService = tmmService;
        }

        /// <summary>
        /// Static so it can be called with any session and message service. A null session returns
        /// without any message.
        /// </summary>
        internal static void Execute(IMaintenanceSession maintenanceSession, IMessageService messageService)
        {
            if (maintenanceSession == null)
            {
                return;
            }
            // With unsaved edits the export is skipped and the user is told about the pending
            // changes instead.
            if (maintenanceSession.HasPendingChanges)
            {
                messageService.ShowInformation(StringResources.Maintenance_CannotPerformAction_PendingChanges);
                return;
            }

            maintenanceSession.TmLanguageDirectionManagementObject.Export();
        }

        public override void Execute()
        {
            // This may be null when no session is active; the static overload then does nothing.
            var activeMaintenanceSession = _tmmService.ActiveMaintenanceSession;
            Execute(activeMaintenanceSession, GlobalServices.MessageService);
        }
    }
}
