/*
 * True when the active session has a current filter that is not read-only. It re-evaluates on
 * session switches through the base class and on current-filter changes. On each switch its
 * handler moves from the old session's management object to the new one.
 */
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions
{
    public class HasCurrentEditableFilterCondition : ActiveMaintenanceSessionCondition, IHasCurrentEditableFilterCondition
    {
        public HasCurrentEditableFilterCondition(ITranslationMemoryManagementService tmmService)
            : base(tmmService)
        {
        }

        protected override bool GetValue()
        {
            // The null check comes before IsReadOnly, so a session with no current filter gives
            // false instead of dereferencing null.
            return base.GetValue() && ActiveMaintenanceSession.TmLanguageDirectionManagementObject.CurrentFilter != null &&
                !ActiveMaintenanceSession.TmLanguageDirectionManagementObject.CurrentFilter.IsReadOnly;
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
        }

        private void TranslationMemoryManagementObject_CurrentFilterChanged(object sender, System.EventArgs e)
        {
            UpdateValue();
        }
    }
}
