/*
 * Holds when the base active-session condition holds and the active maintenance session has either
 * selected rows or a non-null active translation unit. The value is re-evaluated when either the
 * active unit or the row selection changes. On a session swap, both handlers move from the old
 * session to the new one, so only the current session's events trigger an update.
 */
namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions
{
    /// <summary>
    /// Condition which is satisfied when there is an active translation memory manager which has one or more selected rows or an active translation unit.
    /// </summary>
    public class ActiveMsHasSelectedRowsOrActiveTranslationUnitCondition : ActiveMaintenanceSessionCondition
    {
        /// <inheritdoc />
        protected override bool GetValue()
        {
            // Either part is enough on its own: selected rows with no active unit, or an active
            // unit with nothing selected, both give true.
            return base.GetValue() && (this.ActiveMaintenanceSession.HasSelectedRows() || this.ActiveMaintenanceSession.ActiveTranslationUnit != null);
        }

        /// <inheritdoc />
        protected override void OnActiveMaintenanceSessionChanged(IMaintenanceSession oldMaintenanceSession, IMaintenanceSession newMaintenanceSession)
        {
            base.OnActiveMaintenanceSessionChanged(oldMaintenanceSession, newMaintenanceSession);
            // Both handlers are removed from the replaced session so that neither of its events
            // can change this condition's value.
            if (oldMaintenanceSession != null)
            {
                oldMaintenanceSession.ActiveTranslationUnitChanged -= this.MaintenanceSession_ActiveTranslationUnitChanged;
                oldMaintenanceSession.SelectedRowsChanged -= this.MaintenanceSession_SelectedRowsChanged;
            }
            if (newMaintenanceSession != null)
            {
                newMaintenanceSession.ActiveTranslationUnitChanged += this.MaintenanceSession_ActiveTranslationUnitChanged;
                newMaintenanceSession.SelectedRowsChanged += this.MaintenanceSession_SelectedRowsChanged;
            }
        }

        private void MaintenanceSession_ActiveTranslationUnitChanged(IMaintenanceSession session)
        {
            this.UpdateValue();
        }

        private void MaintenanceSession_SelectedRowsChanged(IMaintenanceSession session)
        {
            this.UpdateValue();
        }
    }
}
