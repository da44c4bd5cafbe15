/*
 * Base condition for the maintenance-session checks: it is true whenever the management service
 * has an active session. It remembers the last session seen. When the service reports a switch,
 * subclasses receive both the old and the new session, so they can move their event handlers
 * before the value is recomputed.
 */
using System;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions
{
    public class ActiveMaintenanceSessionCondition : AbstractCondition, IActiveMaintenanceSessionCondition
    {
        private readonly ITranslationMemoryManagementService _tmmService;

        /// <summary>
        /// Kept only to hand the previous session to OnActiveMaintenanceSessionChanged as the old
        /// one. Value checks read the service directly.
        /// </summary>
        private IMaintenanceSession _activeMaintenanceSession;

        public ActiveMaintenanceSessionCondition(ITranslationMemoryManagementService tmmService)
        {
            _tmmService = tmmService;
            _activeMaintenanceSession = _tmmService.ActiveMaintenanceSession;
            _tmmService.ActiveMaintenanceSessionChanged += TmmService_ActiveMaintenanceSessionChanged;
        }

        private void TmmService_ActiveMaintenanceSessionChanged(object sender, EventArgs e)
        {
            var oldActiveMaintenanceSession = _activeMaintenanceSession;
            _activeMaintenanceSession = _tmmService.ActiveMaintenanceSession;
            // The hook runs before UpdateValue, so subclasses rewire handlers and reset flags
            // before the new value is computed.
            OnActiveMaintenanceSessionChanged(oldActiveMaintenanceSession, _activeMaintenanceSession);

            UpdateValue();
        }

        protected virtual void OnActiveMaintenanceSessionChanged(
            IMaintenanceSession oldMaintenanceSession,
            IMaintenanceSession newMaintenanceSession)
        {
        }

        public IMaintenanceSession ActiveMaintenanceSession => _tmmService?.ActiveMaintenanceSession;

        protected override bool GetValue() => ActiveMaintenanceSession != null;
    }
}
