/*
 * Turns changes of the active maintenance session, as reported by the base condition class, into a
 * public event that other classes can subscribe to. The override first lets the base class handle
 * the change. It then raises ActiveMaintenanceSessionChanged with both the old and the new
 * session, either of which may be null.
 */
using System;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
    internal class ActiveMaintenanceSessionListener : ActiveMaintenanceSessionCondition, IActiveMaintenanceSessionListener
    {   
        public ITranslationMemoryManagementService _tmmService;
        public ActiveMaintenanceSessionListener(ITranslationMemoryManagementService tmmService) : base(tmmService)
        {
            _tmmService = tmmService;
        }

        public event EventHandler<ActiveMaintenanceSessionChangedEventArgs> ActiveMaintenanceSessionChanged;

        /// <summary>
        /// The base implementation runs before subscribers are notified, so any handling the base
        /// class does for the change has already happened when handlers read the sessions.
        /// </summary>
        protected override void OnActiveMaintenanceSessionChanged(IMaintenanceSession oldMaintenanceSession, IMaintenanceSession newMaintenanceSession)
        {
            base.OnActiveMaintenanceSessionChanged(oldMaintenanceSession, newMaintenanceSession);

            // The event field is null while no handler is attached, so the check avoids a
            // NullReferenceException when nobody listens.
            if (ActiveMaintenanceSessionChanged != null)
            {
                ActiveMaintenanceSessionChanged (this, new ActiveMaintenanceSessionChangedEventArgs(oldMaintenanceSession, newMaintenanceSession));
            }
        }
    }

    /// <summary>
    /// Carries the session pair so handlers can unsubscribe from the old session and subscribe to
    /// the new one.
    /// </summary>
    internal class ActiveMaintenanceSessionChangedEventArgs: EventArgs
    {
        public ActiveMaintenanceSessionChangedEventArgs(IMaintenanceSession oldMaintenanceSession, IMaintenanceSession newMaintenanceSession)
        {
            OldMaintenanceSession = oldMaintenanceSession;
            NewMaintenanceSession = newMaintenanceSession;
        }

        public IMaintenanceSession OldMaintenanceSession { get;}

        public IMaintenanceSession NewMaintenanceSession { get; }
    }
}   
