/*
 * Message announcing a newly active, non-null maintenance session. The last-page condition
 * publishes it when the active session switches.
 */
namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions.Events
{
    public class TmActiveMaintenanceSessionUtils
    {
        public IMaintenanceSession NewMaintenanceSession { get; private set; }

        public TmActiveMaintenanceSessionUtils(IMaintenanceSession newMaintenanceSession)
        {
            NewMaintenanceSession = newMaintenanceSession;
        }
    }
}
