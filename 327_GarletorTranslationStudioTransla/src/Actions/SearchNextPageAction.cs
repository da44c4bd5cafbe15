/*
 * Advances the active maintenance session's search results by one page. Enabled follows the
 * has-next-page condition: OnInit copies its Value and subscribes so each change re-evaluates the
 * button. As with the first-page and previous-page actions, the session call passes true. The
 * Shortcut attribute gives the command a default key combination, and the metadata marks it as
 * changeable.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Performs the Search Next Page action.
    /// </summary>
    /// <remarks>This is used by the Concrete Action <see cref="SearchNextPageActionMetaData"/>.</remarks>
    [Shortcut( Keys.Alt | Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space)]
    internal class SearchNextPageAction : AbstractAction
    {
        private readonly ITranslationMemoryManagementService _tmmService;
        private readonly IActiveMsHasNextPageCondition       _condition;

        public SearchNextPageAction(
                ITranslationMemoryManagementService tmmService, IActiveMsHasNextPageCondition condition)
        {
            _tmmService = tmmService;
            _condition   = condition;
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
                maintenanceSession.SearchNextPage(true);
            }
        }
    }
}
