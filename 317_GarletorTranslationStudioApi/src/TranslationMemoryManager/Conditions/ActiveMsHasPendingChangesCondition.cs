/*
 * Extends the active maintenance session condition so that it also requires the active session to
 * have pending changes. It re-evaluates whenever that session's pending change list changes. When
 * the active session is replaced, the handler is moved from the old session to the new one, so
 * only the current session's changes trigger an update.
 */
namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions
{
    /// <summary>
    /// Condition which is satisfied when there is an active translation memory manager which has one or more pending changes.
    /// </summary>
    public class ActiveMsHasPendingChangesCondition : ActiveMaintenanceSessionCondition
    {
        /// <inheritdoc />
        protected override bool GetValue()
        {
            return base.GetValue() && this.ActiveMaintenanceSession.HasPendingChanges;
        }

        /// <inheritdoc />
        protected override void OnActiveMaintenanceSessionChanged(IMaintenanceSession oldMaintenanceSession, IMaintenanceSession newMaintenanceSession)
        {
            base.OnActiveMaintenanceSessionChanged(oldMaintenanceSession, newMaintenanceSession);
            // Unsubscribing the replaced session stops its later pending-change events from
            // re-evaluating this condition.
            if (oldMaintenanceSession != null)
            {
                oldMaintenanceSession.PendingChangeListChanged -= this.MaintenanceSession_PendingChangeListChanged;
            }
            if (newMaintenanceSession != null)
            {
                newMaintenanceSession.PendingChangeListChanged += this.MaintenanceSession_PendingChangeListChanged;
            }
        }

        private void MaintenanceSession_PendingChangeListChanged(IMaintenanceSession session)
        {
            this.UpdateValue();
        }
    }
}
