/*
 * Computes a last-page condition: a session must be active, no filter may be applied, the session
 * must not already be on its last page, and no enabler message may have disabled it. It receives
 * last-page enabler messages from the event aggregator. Evaluating it also publishes whether a
 * filter or a duplicate-only search is in effect, and each switch to a non-null session is
 * announced.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions.Events;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions
{
    public class ActiveMsHasLastPageCondition : ActiveMaintenanceSessionCondition, IActiveMsHasLastPageCondition
    {
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Starts enabled and is reset to true on each switch to a non-null session, so a disabling
        /// message lasts only until the session changes.
        /// </summary>
        private bool _shouldEnableCondition = true;

        public ActiveMsHasLastPageCondition(ITranslationMemoryManagementService tmmService, IEventAggregator eventAggregator)
            : base(tmmService)
        {
            _eventAggregator = eventAggregator;
            _eventAggregator.GetEvent<TmActiveMaintenanceSessionLastPageEnabler>().Subscribe(s =>
            {
                UpdateCondition(s.ShouldEnableAction);
            });
        }

        protected override bool GetValue()
        {
            // Short-circuiting means the filter message is published only when a session exists,
            // and IsLastPage is read only when no filter applies.
            return base.GetValue() && !HasFilterApplied() && !ActiveMaintenanceSession.IsLastPage && _shouldEnableCondition;
        }

        protected override void OnActiveMaintenanceSessionChanged(IMaintenanceSession oldMaintenanceSession,
            IMaintenanceSession newMaintenanceSession)
        {
            base.OnActiveMaintenanceSessionChanged(oldMaintenanceSession, newMaintenanceSession);

            if (newMaintenanceSession != null)
            {
                _shouldEnableCondition = true;
                _eventAggregator.Publish(new TmActiveMaintenanceSessionUtils(newMaintenanceSession));
            }
               
        }

        private bool HasFilterApplied()
        {
            _eventAggregator.Publish(new TmActiveMaintenanceSessionFilterApplied(ActiveMaintenanceSession.HasFilterApplied || IsDuplicateSearch));
            // The published flag includes a duplicate-only search, but the returned value does
            // not.
            return ActiveMaintenanceSession.HasFilterApplied;
        }

        private void UpdateCondition(bool shouldActionBeEnabled)
        {
            // A duplicate-only search keeps the flag false even when the message enables it: an
            // enabler of true with duplicates on gives false.
            _shouldEnableCondition = shouldActionBeEnabled && !IsDuplicateSearch;
            UpdateValue();
        }

        private bool IsDuplicateSearch => ActiveMaintenanceSession?.TmLanguageDirectionManagementObject?.SearchDuplicatesOnly??false ;
    }
}
