/*
 * Narrows the active translation unit condition so that the active unit must also have a pending
 * change. It keeps the inherited active-unit listener and adds a pending-change-list listener.
 * Both are moved from the old session to the new one when the active session switches, so either
 * kind of change re-evaluates the value.
 */
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions
{
    public class ActiveTuIsInPendingChangeListCondition
        : ActiveMsHasActiveTranslationUnitCondition, IActiveTuIsInPendingChangeListCondition
    {
        public ActiveTuIsInPendingChangeListCondition(ITranslationMemoryManagementService tmmService)
            : base(tmmService)
        {
        }

        protected override bool GetValue()
        {
            // Reached only after the base has proved that a session and an active unit exist.
            return base.GetValue() && ActiveMaintenanceSession.ActiveTranslationUnitHasPendingChange;
        }

        protected override void OnActiveMaintenanceSessionChanged(IMaintenanceSession oldMaintenanceSession,
            IMaintenanceSession newMaintenanceSession)
        {
            base.OnActiveMaintenanceSessionChanged(oldMaintenanceSession, newMaintenanceSession);

            if (oldMaintenanceSession != null)
            {
                oldMaintenanceSession.PendingChangeListChanged -= MaintenanceSession_PendingChangeListChanged;
            }

            if (newMaintenanceSession != null)
            {
                newMaintenanceSession.PendingChangeListChanged += MaintenanceSession_PendingChangeListChanged;
            }
        }

        private void MaintenanceSession_PendingChangeListChanged(IMaintenanceSession session)
        {
            UpdateValue();
        }
    }
}
