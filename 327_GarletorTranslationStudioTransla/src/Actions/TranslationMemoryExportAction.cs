/*
 * Defines the Export command for the context menu of the translation memory manager view, acting
 * on the selected maintainable management object. Execute first looks for an open maintenance
 * session that holds the same language direction object. If such a session has unsaved changes,
 * the export is refused; otherwise the export runs through the session's object. When no session
 * matches, or there are no sessions at all, it exports the selected object's MaintenanceObject
 * directly and does nothing when that object is null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class TranslationMemoryExportActionMetaData : IActionMetaData
    {
        public string Id => "TranslationMemoryExportAction";
        public string Text => StringResources.TranslationMemoryExportAction_Text;
        public string TooltipText => StringResources.TranslationMemoryExportAction_ToolTip;
        public Icon Icon => ImageResources.Export;
        /// <summary>
        /// Uses the large size, and its shortcut can be changed.
        /// </summary>
        public ActionSize Size => ActionSize.LargeSize;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.StudioContextMenu;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(TranslationMemoryExportAction);
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }

    internal class TranslationMemoryExportAction : AbstractSelectedManagementObjectAction<IMaintainableManagementObject>
    {
        private readonly IMessageService _messageService;
        private readonly ITranslationMemoryManagementService _translationMemoryManagementService;

        public TranslationMemoryExportAction(IStudioWindow studioWindow, IMessageService messageService, ITranslationMemoryManagementService translationMemoryManagementService) : base(studioWindow, translationMemoryManagementService)
        {
            _messageService = messageService;
            _translationMemoryManagementService = translationMemoryManagementService;
        }

        public override void Execute()
        {
            // A null session collection is handled like a missing match: control falls through to
            // the direct export below.
            if(_translationMemoryManagementService.MaintenanceSessions != null)
            {
                foreach(var maintenanceSession in _translationMemoryManagementService.MaintenanceSessions)
                {
                    // The first session whose object equals the selection's MaintenanceObject
                    // decides the outcome, and both branches below return.
                    if (maintenanceSession.TmLanguageDirectionManagementObject == SelectedManagementObject.MaintenanceObject)
                    {
                        if(maintenanceSession.HasPendingChanges)
                        {
                            // Pending edits block the export entirely; the user sees an
                            // information message and nothing is exported.
                            _messageService.ShowInformation(StringResources.Maintenance_CannotPerformAction_PendingChanges);
                            return;
                        }

                        maintenanceSession.TmLanguageDirectionManagementObject.Export();
                        return;
                    }
                }
            }

            var tmLanguageDirectionManagementObject = SelectedManagementObject.MaintenanceObject;
            if (tmLanguageDirectionManagementObject == null)
                return;

            tmLanguageDirectionManagementObject.Export();
        }
    }
}
