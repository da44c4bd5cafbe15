/*
 * True when a maintenance session is active, is past its first page and has not been disabled by a
 * first-page enabler message from the event aggregator.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions.Events;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions
{
    public class ActiveMsIsNotOnFirstPageCondition : ActiveMaintenanceSessionCondition, IActiveMsIsNotOnFirstPageCondition
    {
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Latest enabler value received from the aggregator, starting enabled.
        /// </summary>
        private bool _shouldEnableCondition = true;

        public ActiveMsIsNotOnFirstPageCondition(ITranslationMemoryManagementService tmmService, IEventAggregator eventAggregator)
            : base(tmmService)
        {
            _eventAggregator = eventAggregator;
            _eventAggregator.GetEvent<TmActiveMaintenanceSessionFirstPageEnabler>().Subscribe(s =>
            {
                UpdateCondition(s.ShouldEnableAction);
            });
        }

        protected override bool GetValue() => base.GetValue() && !ActiveMaintenanceSession.IsFirstPage && _shouldEnableCondition;

        protected override void OnActiveMaintenanceSessionChanged(IMaintenanceSession oldMaintenanceSession,
            IMaintenanceSession newMaintenanceSession)
        {
            base.OnActiveMaintenanceSessionChanged(oldMaintenanceSession, newMaintenanceSession);

            // The flag is reset only when the new session is past its first page. On the first
            // page the previous flag is kept, and the value is false anyway.
            if (newMaintenanceSession != null && !newMaintenanceSession.IsFirstPage)
            {
                _shouldEnableCondition = true;
                // The value is recomputed here, and the base handler recomputes it again after
                // this hook returns.
                UpdateValue();
            }
        }

        private void UpdateCondition(bool shouldActionBeEnabled)
        {
            _shouldEnableCondition = shouldActionBeEnabled;
            UpdateValue();
        }
    }
}
