/*
 * Reports true when a maintenance session is active, is editable and holds pending changes. The
 * base class handles session switches. On each switch this class moves its pending-change listener
 * from the old session to the new one, so edits in the current session re-evaluate the value.
 */
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions
{
    public class ActiveEditableMsHasPendingChangesCondition
        : ActiveMaintenanceSessionCondition, IActiveEditableMsHasPendingChangesCondition
    {

        public ActiveEditableMsHasPendingChangesCondition(ITranslationMemoryManagementService tmmService)
            : base(tmmService)
        {
        }

        protected override bool GetValue()
        {
            // The base check runs first, so the session is known to be non-null before IsReadOnly
            // and HasPendingChanges are read.
            return base.GetValue() &&
                   !ActiveMaintenanceSession.IsReadOnly &&
                   ActiveMaintenanceSession.HasPendingChanges;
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
