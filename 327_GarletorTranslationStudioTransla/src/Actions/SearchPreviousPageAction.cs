/*
 * Moves the active maintenance session's search results back one page. It uses the same
 * not-on-first-page condition type as the first-page action, so both commands are enabled and
 * disabled together. OnInit copies the condition's Value into Enabled and subscribes for updates.
 * The Shortcut attribute supplies a default key combination, and the session call passes true like
 * the other paging actions.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Performs the Search Previous Page action.
    /// </summary>
    /// <remarks>This is used by the Concrete Action <see cref="SearchPreviousPageActionMetaData"/>.</remarks>
    [Shortcut( Keys.Alt | Keys.LButton | Keys.MButton | Keys.Space)]
    internal class SearchPreviousPageAction : AbstractAction
    {
        private readonly ITranslationMemoryManagementService _tmmService;
        private readonly IActiveMsIsNotOnFirstPageCondition  _condition;

        public SearchPreviousPageAction(
                ITranslationMemoryManagementService tmmService, IActiveMsIsNotOnFirstPageCondition condition)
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

        private void Condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            var maintenanceSession = _tmmService.ActiveMaintenanceSession;
            // A null session skips the call instead of throwing.
            if(maintenanceSession != null)
            {
                maintenanceSession.SearchPreviousPage(true);
            }
        }
    }
}
