/*
 * Reports true when the active maintenance session is editable and has either selected rows or an
 * active translation unit. It re-evaluates on session switches through the base class and on
 * active translation unit changes in the current session. On each switch its listener is detached
 * from the old session and attached to the new one.
 */
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions
{
    public class ActiveEditableMsHasSelectedRowsOrActiveTranslationUnitCondition
        : ActiveMaintenanceSessionCondition, IActiveEditableMsHasSelectedRowsOrActiveTranslationUnitCondition
    {
        public ActiveEditableMsHasSelectedRowsOrActiveTranslationUnitCondition(
            ITranslationMemoryManagementService tmmService) : base(tmmService)
        {
        }

        protected override bool GetValue()
        {
            // Either selected rows or a non-null active unit is enough, but a read-only session
            // gives false regardless.
            return base.GetValue() &&
                   !ActiveMaintenanceSession.IsReadOnly &&
                   (ActiveMaintenanceSession.HasSelectedRows() || ActiveMaintenanceSession.ActiveTranslationUnit != null);
        }

        protected override void OnActiveMaintenanceSessionChanged(IMaintenanceSession oldMaintenanceSession, IMaintenanceSession newMaintenanceSession)
        {
            base.OnActiveMaintenanceSessionChanged(oldMaintenanceSession, newMaintenanceSession);

            if (oldMaintenanceSession != null)
            {
                oldMaintenanceSession.ActiveTranslationUnitChanged -= MaintenanceSession_ActiveTranslationUnitChanged;
            }

            if (newMaintenanceSession != null)
            {
                newMaintenanceSession.ActiveTranslationUnitChanged += MaintenanceSession_ActiveTranslationUnitChanged;
            }
        }

        private void MaintenanceSession_ActiveTranslationUnitChanged(IMaintenanceSession session)
        {
            UpdateValue();
        }
    }
}
