/*
 * Deletes translation units in bulk from the selected memory language direction. When an open
 * maintenance session shows that same direction, the delete goes through the session: pending
 * edits block it, and a successful delete reloads the session's first result page. Otherwise the
 * selected item's maintenance object runs the delete on its own, with no reload.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions;

internal class BatchDeleteAction : AbstractSelectedManagementObjectAction<IMaintainableManagementObject>
{
    private readonly IStudioWindow _studioWindow;

    private readonly IMessageService _messageService;

    private readonly ITranslationMemoryManagementService _translationMemoryManagementService;

    public BatchDeleteAction(IStudioWindow studioWindow, IMessageService messageService, ITranslationMemoryManagementService translationMemoryManagementService)
        : base(studioWindow, translationMemoryManagementService)
    {
        _studioWindow = studioWindow;
        _messageService = messageService;
        _translationMemoryManagementService = translationMemoryManagementService;
    }

    public override void Execute()
    {
        if (_translationMemoryManagementService.MaintenanceSessions != null)
        {
            foreach (IMaintenanceSession maintenanceSession in _translationMemoryManagementService.MaintenanceSessions)
            {
                // Only the first session showing the selected direction is handled; the return
                // statements below end the loop and skip the direct call at the end of the method.
                if (maintenanceSession.TmLanguageDirectionManagementObject == SelectedManagementObject.MaintenanceObject)
                {
                    if (maintenanceSession.HasPendingChanges)
                    {
                        _messageService.ShowInformation(StringResources.BatchDeleteFromActiveMaintenanceSessionAction_CommitPendingBeforeDelete);
                        return;
                    }

                    // The session's results are reloaded from the first page only when BatchDelete
                    // returns true.
                    if (maintenanceSession.TmLanguageDirectionManagementObject.BatchDelete(_studioWindow.NativeWindow, _translationMemoryManagementService))
                    {
                        maintenanceSession.SearchFirstPage();
                    }

                    return;
                }
            }
        }

        // Reached when there are no sessions or none shows the selected direction; the ?. skips
        // the call when the item has no maintenance object, and the result is not used.
        SelectedManagementObject.MaintenanceObject?.BatchDelete(_studioWindow.NativeWindow, _translationMemoryManagementService);
    }
}
