/*
 * True when a maintenance session is active, is not on its last page and has not been disabled by
 * a last-page enabler message from the event aggregator. The last-page condition receives the same
 * message type. The flag resets to enabled whenever a non-null session becomes active.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions.Events;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions
{
    public class ActiveMsHasNextPageCondition : ActiveMaintenanceSessionCondition, IActiveMsHasNextPageCondition
    {

        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Holds the latest enabler value. Unlike the last-page condition, this class takes no
        /// account of filters or a duplicate-only search.
        /// </summary>
        private bool _shouldEnableCondition = true;

        public ActiveMsHasNextPageCondition(ITranslationMemoryManagementService tmmService, IEventAggregator eventAggregator)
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
            return base.GetValue() && !ActiveMaintenanceSession.IsLastPage && _shouldEnableCondition;
        }

        protected override void OnActiveMaintenanceSessionChanged(IMaintenanceSession oldMaintenanceSession,
            IMaintenanceSession newMaintenanceSession)
        {
            base.OnActiveMaintenanceSessionChanged(oldMaintenanceSession, newMaintenanceSession);

            if (newMaintenanceSession != null)
            {
                _shouldEnableCondition = true;
            }
        }

        private void UpdateCondition(bool shouldActionBeEnabled)
        {
            _shouldEnableCondition = shouldActionBeEnabled;
            UpdateValue();
        }
    }
}
