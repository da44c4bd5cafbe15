using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions;

/// <summary>
/// Opens the memory or language direction selected in the manager's explorer for maintenance.
/// </summary>
internal class OpenMaintenanceSessionAction : AbstractSelectedManagementObjectAction<IOpenForMaintance>
{
    public OpenMaintenanceSessionAction(IStudioWindow studioWindow, ITranslationMemoryManagementService translationMemoryManagementService)
        : base(studioWindow, translationMemoryManagementService)
    {
    }

    public override void Execute()
    {
        SelectedManagementObject?.OpenForMaintenance();
    }
}
