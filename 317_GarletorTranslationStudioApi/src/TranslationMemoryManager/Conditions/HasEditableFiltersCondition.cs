/*
 * True when the active session offers at least one filter that is not read-only. It re-evaluates
 * on session switches through the base class and whenever the list of available filters changes.
 * On each switch its handler moves from the old session's management object to the new one.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions
{
    public class HasEditableFiltersCondition : ActiveMaintenanceSessionCondition, IHasEditableFiltersCondition, ICondition
    {
        public HasEditableFiltersCondition(ITranslationMemoryManagementService tmmService)
            : base(tmmService)
        {
        }

        protected override bool GetValue()
        {
            if (!base.GetValue())
            {
                return false;
            }

            // A linear scan that stops at the first editable filter, and an empty list gives
            // false. For example, filters that are read-only, editable and read-only return true
            // at the second one.
            foreach (var filter in ActiveMaintenanceSession.TmLanguageDirectionManagementObject.AvailableFilters)
            {
                if (!filter.IsReadOnly)
                {
                    return true;
                }
            }

            return false;
        }

        protected override void OnActiveMaintenanceSessionChanged(IMaintenanceSession oldMaintenanceSession,
            IMaintenanceSession newMaintenanceSession)
        {
            base.OnActiveMaintenanceSessionChanged(oldMaintenanceSession, newMaintenanceSession);

            if (oldMaintenanceSession != null)
            {
                oldMaintenanceSession.TmLanguageDirectionManagementObject.AvailableFiltersChanged -=
                    TranslationMemoryManagementObject_AvailableFiltersChanged;
            }

            if (newMaintenanceSession != null)
            {
                newMaintenanceSession.TmLanguageDirectionManagementObject.AvailableFiltersChanged +=
                    TranslationMemoryManagementObject_AvailableFiltersChanged;
            }
        }

        private void TranslationMemoryManagementObject_AvailableFiltersChanged(object sender, System.EventArgs e)
        {
            UpdateValue();
        }
    }
}
