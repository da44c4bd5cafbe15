/*
 * True when, in an editable active session, the selected rows are in the pending change list, or
 * the active translation unit is when no rows are selected. It inherits the active-unit listener
 * and adds a pending-change-list listener, and both move to the new session on each switch.
 */
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions
{
    public class SelectedRowsOrActiveTuAreInPendingChangeListCondition
        : ActiveEditableMsHasSelectedRowsOrActiveTranslationUnitCondition, ISelectedRowsOrActiveTuAreInPendingChangeListCondition
    {
        public SelectedRowsOrActiveTuAreInPendingChangeListCondition(ITranslationMemoryManagementService tmmService)
            : base(tmmService)
        {
        }

        protected override bool GetValue()
        {
            // An explicit null check is needed because HasSelectedRows is called before any base
            // check.
            if (ActiveMaintenanceSession == null)
            {
                return false;
            }

            // Selected rows take priority: with rows selected only their pending state counts, and
            // otherwise only the active unit's does. The base still requires an editable session.
            return ActiveMaintenanceSession.HasSelectedRows()
                ? base.GetValue() && ActiveMaintenanceSession.SelectedRowsHavePendingChanges
                : base.GetValue() && ActiveMaintenanceSession.ActiveTranslationUnitHasPendingChange;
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
