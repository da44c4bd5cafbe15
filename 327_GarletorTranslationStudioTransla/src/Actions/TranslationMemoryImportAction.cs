/*
 * Defines the Import command for the context menu of the translation memory manager view, acting
 * on the selected maintainable management object. Like export, it defers to a maintenance session
 * that holds the same language direction object, and it refuses to run while that session has
 * pending changes. After a successful import through a session, it reloads the session's first
 * page of results and refreshes the explorer if the view and explorer exist. Without a matching
 * session, it imports into the selected MaintenanceObject directly and ignores the result.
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
    internal class TranslationMemoryImportActionMetaData : IActionMetaData
    {
        public string Id => "TranslationMemoryImportAction";
        public string Text => StringResources.TranslationMemoryImportAction_Text;
        public string TooltipText => StringResources.TranslationMemoryImportAction_ToolTip;
        public Icon Icon => ImageResources.Import;
        public ActionSize Size => ActionSize.LargeSize;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.StudioContextMenu;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(TranslationMemoryImportAction);
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }

    internal class TranslationMemoryImportAction : AbstractSelectedManagementObjectAction<IMaintainableManagementObject>
    {
        /// <summary>
        /// Kept for its NativeWindow, which each Import call receives.
        /// </summary>
        private readonly IStudioWindow _studioWindow;
        private readonly IMessageService _messageService;
        private readonly ITranslationMemoryManagementService _translationMemoryManagementService;

        public TranslationMemoryImportAction(IStudioWindow studioWindow, IMessageService messageService, ITranslationMemoryManagementService translationMemoryManagementService) : base(studioWindow, translationMemoryManagementService)
        {
            _studioWindow = studioWindow;
            _messageService = messageService;
            _translationMemoryManagementService = translationMemoryManagementService;
        }

        public override void Execute()
        {
            if (_translationMemoryManagementService.MaintenanceSessions != null)
            {
                foreach (var maintenanceSession in _translationMemoryManagementService.MaintenanceSessions)
                {
                    // Only the first session bound to the selected object is used, and either
                    // outcome returns from the method.
                    if (maintenanceSession.TmLanguageDirectionManagementObject == SelectedManagementObject.MaintenanceObject)
                    {
                        if (maintenanceSession.HasPendingChanges)
                        {
                            _messageService.ShowInformation(StringResources.Maintenance_CannotPerformAction_PendingChanges);
                            return;
                        }

                        // Import returns whether it succeeded; on failure the session and the
                        // explorer are left unchanged.
                        var success = maintenanceSession.TmLanguageDirectionManagementObject.Import(_studioWindow.NativeWindow);
                        if (!success)
                        {
                            return;
                        }

                        // Reloads the session's results from the first page so that newly imported
                        // units can show up in the open maintenance view.
                        maintenanceSession.SearchFirstPage();
                        // Both the view and its explorer are checked because either may be null;
                        // if one is missing, the refresh is skipped instead of throwing.
                        if (_translationMemoryManagementService.TranslationMemoryManagerView != null &&
                            _translationMemoryManagementService.TranslationMemoryManagerView.TranslationMemoryExplorer != null)
                        {
                            _translationMemoryManagementService.TranslationMemoryManagerView.TranslationMemoryExplorer.Refresh();
                        }
                        return;
                    }
                }
            }

            var tmLanguageDirectionManagementObject = SelectedManagementObject.MaintenanceObject;
            if (tmLanguageDirectionManagementObject == null)
                return;

            // Here the result is discarded, and unlike the session path, no search or explorer
            // refresh follows.
            tmLanguageDirectionManagementObject.Import(_studioWindow.NativeWindow);
        }
    }
}
