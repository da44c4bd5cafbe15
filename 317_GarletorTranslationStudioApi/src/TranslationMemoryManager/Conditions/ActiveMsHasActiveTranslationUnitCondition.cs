/*
 * Reports true when a maintenance session is active and has an active translation unit. Besides
 * the base class's reaction to session switches, it follows active unit changes in the current
 * session. On each switch it detaches its handler from the old session and attaches it to the new
 * one. Subclasses extend this chain by calling this override first.
 */
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions
{
    public class ActiveMsHasActiveTranslationUnitCondition
        : ActiveMaintenanceSessionCondition, IActiveMsHasActiveTranslationUnitCondition
    {
        public ActiveMsHasActiveTranslationUnitCondition(ITranslationMemoryManagementService tmmService)
            : base(tmmService)
        {
        }

        protected override bool GetValue()
        {
            // The base check guards the session dereference, and a null active unit gives false.
            return base.GetValue() && ActiveMaintenanceSession.ActiveTranslationUnit != null;
        }

        protected override void OnActiveMaintenanceSessionChanged(IMaintenanceSession oldMaintenanceSession,
            IMaintenanceSession newMaintenanceSession)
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
