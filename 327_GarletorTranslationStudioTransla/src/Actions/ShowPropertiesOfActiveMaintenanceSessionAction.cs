/*
 * Opens the properties dialog of the translation memory behind the active maintenance session.
 * Enabled follows the active-maintenance-session condition: OnInit copies its Value and subscribes
 * so each change re-evaluates the button. Execute walks from the session to its language direction
 * object, then to that object's parent translation memory object. It opens the dialog owned by the
 * studio window's native window.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Display a properties dialog for the language direction management object of the active maintenance session.
    /// </summary>
    /// <remarks>This is used by the Concrete Action <see cref="ShowPropertiesOfActiveMaintenanceSessionActionMetaData"/>.</remarks>
    internal class ShowPropertiesOfActiveMaintenanceSessionAction : AbstractAction
    {
        private readonly IActiveMaintenanceSessionCondition _condition;
        private readonly ITranslationMemoryManagementService _tmmService;
        private readonly IStudioWindow _studioWindow;

        public ShowPropertiesOfActiveMaintenanceSessionAction(
                IActiveMaintenanceSessionCondition condition, ITranslationMemoryManagementService tmmService, 
                IStudioWindow studioWindow)
        {
            _condition = condition;
            _tmmService = tmmService;
            _studioWindow = studioWindow;
        }

        protected override void OnInit()
        {
            base.OnInit();

            _condition.ValueChanged += Condition_ValueChanged;
            // Setting Enabled right after subscribing makes the button reflect the current state
            // before any change event arrives.
            Enabled = _condition.Value;
        }

        private void Condition_ValueChanged(ICondition condition) { Enabled = _condition.Value; }

        public override void Execute()
        {
            var maintenanceSession = _tmmService.ActiveMaintenanceSession;
            // Execute still checks for a session of its own, because Enabled only mirrors the
            // condition; a null session means no dialog is shown.
            if (maintenanceSession != null)
            {
                // The dialog belongs to the translation memory object, not the language direction,
                // so it shows the settings of the memory as a whole. Passing the studio window's
                // native window makes that window the dialog's owner.
                maintenanceSession.TmLanguageDirectionManagementObject.TranslationMemoryManagementObject.ShowPropertiesDialog(_studioWindow.NativeWindow);
            }
        }
    }
}
