/*
 * True when the current filter has unsaved changes and a saved state to revert to. It relies on
 * the dirty-filter condition's listeners to re-evaluate.
 */
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions
{
    public class CanRevertCurrentFilterCondition : CurrentFilterHasPendingChangesCondition, ICanRevertCurrentFilterCondition
    {
        public CanRevertCurrentFilterCondition(ITranslationMemoryManagementService tmmService)
            : base(tmmService)
        {
        }

        protected override bool GetValue()
        {
            if (!base.GetValue())
            {
                return false;
            }

            // Non-null here, because the base returns true only for a non-null current filter.
            var currentFilter = ActiveMaintenanceSession.TmLanguageDirectionManagementObject.CurrentFilter;

            return currentFilter.HasSavedState;
        }
    }
}
