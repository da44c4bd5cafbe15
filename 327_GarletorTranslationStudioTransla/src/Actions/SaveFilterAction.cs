/*
 * Saves the active maintenance session's current filter when the user runs this toolbar command.
 * The action is enabled only while the pending-changes condition reports true: OnInit copies the
 * condition's Value into Enabled and subscribes for later changes. Execute validates the filter
 * before saving, and if validation fails it shows the validation text in an error dialog instead.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Performs the Save Filter action.
    /// </summary>
    /// <remarks>This is used by the Concrete Action <see cref="SaveFilterActionMetaData"/>.</remarks>
    internal class SaveFilterAction : AbstractAction
    {
        private readonly IMessageService                     _messageService;
        private readonly ICurrentFilterHasPendingChangesCondition _condition;
        private readonly ITranslationMemoryManagementService _tmmService;

        public SaveFilterAction(
            IMessageService messageService, ITranslationMemoryManagementService tmmService, 
            ICurrentFilterHasPendingChangesCondition condition)
        {
            _messageService = messageService;
            _tmmService     = tmmService;
            _condition      = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // Subscribing and then reading Value makes Enabled start from the current state and
            // follow every later change of the condition.
            _condition.ValueChanged += Condition_ValueChanged;
            Enabled = _condition.Value;
        }

        private void Condition_ValueChanged(ICondition condition) { Enabled = _condition.Value; }

        public override void Execute()
        {
            var maintenanceSession = _tmmService.ActiveMaintenanceSession;
            // With no active session there is no filter to save, so the command returns quietly
            // without showing a message.
            if(maintenanceSession == null)
                return;

            var lmo           = maintenanceSession.TmLanguageDirectionManagementObject;
            // The empty string is always replaced, because C# requires IsFilterValid to assign its
            // out argument.
            var errorMessage  = "";
            if(lmo.IsFilterValid(lmo.CurrentFilter, out errorMessage))
            {
                lmo.SaveCurrentFilter();
            }
            else
            {
                // The localized prefix and the validator's text are joined with a single space, so
                // the user sees why the filter could not be saved.
                _messageService.ShowError(StringResources.SaveFilterAction_CouldNotSaveFilter + " " + errorMessage);
            }
        }
    }
}
