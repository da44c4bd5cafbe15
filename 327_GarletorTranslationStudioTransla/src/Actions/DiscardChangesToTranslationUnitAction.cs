/*
 * Undoes pending edits in the active translation memory maintenance session. When rows are
 * selected, only their changes are discarded; otherwise the changes to the active translation unit
 * are discarded. The action's Enabled state mirrors a condition on whether the selection or the
 * active unit has pending changes. OnInit reads that condition once, and the ValueChanged handler
 * keeps Enabled in step after that.
 */
using System.ComponentModel.Composition;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    public class DiscardChangesToTranslationUnitAction : AbstractAction
    {
        private readonly ITranslationMemoryManagementService _tmmService;
        private readonly ISelectedRowsOrActiveTuAreInPendingChangeListCondition _condition;

        [ImportingConstructor]
        public DiscardChangesToTranslationUnitAction(ITranslationMemoryManagementService tmmService, ISelectedRowsOrActiveTuAreInPendingChangeListCondition condition)
        {
            _tmmService = tmmService;
            _condition = condition;
        }

        #region Overrides

        protected override void OnInit()
        {
            base.OnInit();
            _condition.ValueChanged += Condition_ValueChanged;

            Enabled = _condition.Value;
        }

        private void Condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            // If the service is null or no session is open, Execute does nothing.
            var activeSession = _tmmService?.ActiveMaintenanceSession;
            if (activeSession != null)
            {
                // Undo the current selection
                if (activeSession.HasSelectedRows())
                {
                    // Returning here leaves the active unit untouched whenever a selection exists,
                    // so each call runs only one discard path.
                    activeSession.DiscardChangesToSelectedRows();
                    return;
                }
                // Undo the active TU
                activeSession.DiscardChangesToActiveTranslationUnit();
            }
        }

        #endregion
    }
}
