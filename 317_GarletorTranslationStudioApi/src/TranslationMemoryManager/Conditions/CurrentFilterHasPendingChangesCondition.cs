/*
 * True when the active session's current filter exists and is dirty. Three listener layers keep it
 * current: the base class reports session switches, this class moves a current-filter-changed
 * handler onto the new session's management object, and a dirty-changed handler is moved onto
 * whichever filter is current. Every event ends in UpdateValue.
 */
using System;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions
{
    public class CurrentFilterHasPendingChangesCondition : ActiveMaintenanceSessionCondition, ICurrentFilterHasPendingChangesCondition
    {
        /// <summary>
        /// The filter that holds the dirty-changed handler, kept so the handler can be detached
        /// when the filter or the session changes.
        /// </summary>
        private INamedTmFilter _currentFilter;

        public CurrentFilterHasPendingChangesCondition(ITranslationMemoryManagementService tmmService) :
            base(tmmService)
        {
        }

        protected override bool GetValue()
        {
            var baseValue = base.GetValue();

            if (!baseValue)
            {
                return false;
            }

            var currentFilter = ActiveMaintenanceSession.TmLanguageDirectionManagementObject.CurrentFilter;

            // A session without a current filter counts as having no pending changes.
            return currentFilter != null && currentFilter.IsDirty;
        }

        protected override void OnActiveMaintenanceSessionChanged(IMaintenanceSession oldMaintenanceSession,
            IMaintenanceSession newMaintenanceSession)
        {
            base.OnActiveMaintenanceSessionChanged(oldMaintenanceSession, newMaintenanceSession);

            if (oldMaintenanceSession != null)
            {
                oldMaintenanceSession.TmLanguageDirectionManagementObject.CurrentFilterChanged -=
                    TranslationMemoryManagementObject_CurrentFilterChanged;
            }

            if (newMaintenanceSession != null)
            {
                newMaintenanceSession.TmLanguageDirectionManagementObject.CurrentFilterChanged +=
                    TranslationMemoryManagementObject_CurrentFilterChanged;
            }

            // With no new session the filter becomes null, which only detaches the handler from
            // the previous filter.
            SetCurrentFilter(newMaintenanceSession?.TmLanguageDirectionManagementObject.CurrentFilter);
        }

        private void SetCurrentFilter(INamedTmFilter value)
        {
            // Detaching before the filter is replaced stops a filter that is no longer current
            // from triggering re-evaluation.
            if (_currentFilter != null)
            {
                _currentFilter.IsDirtyChanged -= CurrentFilter_IsDirtyChanged;
            }

            _currentFilter = value;

            if (_currentFilter != null)
            {
                _currentFilter.IsDirtyChanged += CurrentFilter_IsDirtyChanged;
            }
        }

        private void CurrentFilter_IsDirtyChanged(object sender, EventArgs e)
        {
            UpdateValue();
        }

        private void TranslationMemoryManagementObject_CurrentFilterChanged(object sender, EventArgs e)
        {
            // The filter is refreshed only while a session exists, but the value is recomputed in
            // every case.
            if (ActiveMaintenanceSession != null)
            {
                SetCurrentFilter(ActiveMaintenanceSession.TmLanguageDirectionManagementObject.CurrentFilter);
            }

            UpdateValue();
        }
    }
}
