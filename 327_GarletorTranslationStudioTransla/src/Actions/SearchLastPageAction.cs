/*
 * Jumps the active maintenance session's results to the last page. Enabled follows the
 * has-last-page condition: OnInit reads its Value once, then Condition_ValueChanged re-reads it on
 * every change. Unlike the first, next and previous paging actions, SearchLastPage is called with
 * no argument, and this class has no Shortcut attribute.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Performs the Search Last Page action.
    /// </summary>
    /// <remarks>This is used by the Concrete Action <see cref="SearchLastPageActionMetaData"/>.</remarks>
    internal class SearchLastPageAction : AbstractAction
    {
        private readonly IActiveMsHasLastPageCondition   _condition;
        private readonly ITranslationMemoryManagementService _tmmService;

        public SearchLastPageAction(
                ITranslationMemoryManagementService tmmService, IActiveMsHasLastPageCondition condition)
        {
            _tmmService = tmmService;
            _condition  = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();

            _condition.ValueChanged += Condition_ValueChanged;
            // Setting Enabled right after subscribing makes the button reflect the current state
            // before any change event arrives.
            Enabled                  = _condition.Value;
        }

        private void Condition_ValueChanged(ICondition condition) { Enabled = _condition.Value; }

        public override void Execute()
        {
            var maintenanceSession = _tmmService.ActiveMaintenanceSession;
            // A null session skips the call instead of throwing.
            if(maintenanceSession != null)
            {
                maintenanceSession.SearchLastPage();
            }
        }
    }
}
