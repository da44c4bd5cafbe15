/*
 * Moves the active maintenance session's search results to the first page. It uses the same
 * not-on-first-page condition type as the previous-page action, so both are enabled and disabled
 * together. OnInit copies the condition's Value into Enabled and subscribes for updates. The
 * Shortcut attribute supplies a default key combination, and the metadata sets CanChangeShortcut
 * to true for it.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Performs the Search First Page action.
    /// </summary>
    /// <remarks>This is used by the Concrete Action <see cref="SearchFirstPageActionMetaData"/>.</remarks>
    [Shortcut( Keys.Alt | Keys.MButton | Keys.Space)]
    internal class SearchFirstPageAction : AbstractAction
    {
        private readonly ITranslationMemoryManagementService   _tmmService;
        private readonly IActiveMsIsNotOnFirstPageCondition    _condition;

        public SearchFirstPageAction(
                ITranslationMemoryManagementService tmmService, IActiveMsIsNotOnFirstPageCondition condition)
        {
            _tmmService = tmmService;
            _condition  = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // The handler re-reads _condition.Value on every change, so Enabled never lags behind
            // the condition.
            _condition.ValueChanged += Condition_ValueChanged;
            Enabled                  = _condition.Value;
        }

        private void Condition_ValueChanged(ICondition condition) { Enabled = _condition.Value; }

        public override void Execute()
        {
            var maintenanceSession = _tmmService.ActiveMaintenanceSession;
            // Without an active session there are no results to page through, so the call is
            // skipped instead of throwing.
            if(maintenanceSession != null)
            {
                maintenanceSession.SearchFirstPage(true);
            }
        }
    }
}
