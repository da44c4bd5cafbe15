/*
 * Wraps one maintenance session as a view part, taking its control and TM language direction
 * object from the session each time they are requested. A new GUID string gives each instance its
 * own metadata id, and the part is flagged as not lazy loadable.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
    internal class MaintenanceViewPart : AbstractViewPart
    {
        private readonly IMaintenanceSession _maintenanceSession;

        public MaintenanceViewPart(IMaintenanceSession maintenanceSession)
        {
            _maintenanceSession = maintenanceSession;
            Metadata = new DynamicViewPartMetadata(System.Guid.NewGuid().ToString(), ViewPartMetadataFlags.NotLazyLoadable);
        }

        public ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirectionManagementObject => _maintenanceSession.TmLanguageDirectionManagementObject;

        public override IInternalUIControl GetControl()
        {
            return _maintenanceSession.GetControl();
        }
    }
}
