/*
 * A toggle that both mirrors and sets the ShowWhitespaceCharacters maintenance setting. Enabled
 * follows the active-maintenance-session condition. The first time that condition is true,
 * Initialize subscribes to the settings' SettingsChanged event and copies the setting into
 * Checked. After that, Execute writes Checked into the setting, and the settings handler writes
 * the setting back into Checked, so the button and the setting stay in step in both directions.
 */
using System;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Toggles between views with and without whitespace characters displayed.
    /// </summary>
    /// <remarks>This is used by the Concrete Action <see cref="ShowMaintenanceWhitespaceCharactersActionMetaData"/>.</remarks>
    internal class ShowMaintenanceWhitespaceCharactersAction : AbstractAction
    {
        private readonly IActiveMaintenanceSessionCondition _condition;
        private readonly ITranslationMemoryManagementService _tmmService;

        public ShowMaintenanceWhitespaceCharactersAction(
                IActiveMaintenanceSessionCondition condition, ITranslationMemoryManagementService tmmService)
        {
            Style       = ActionStyle.IconAndText;
            _condition  = condition;
            _tmmService = tmmService;
        }

        protected override void OnInit()
        {
            _condition.ValueChanged += Condition_ValueChanged;
            Enabled                  = _condition.Value;

            // Initialization waits until the action is enabled; if no session is active yet,
            // Condition_ValueChanged performs it later.
            if ( Enabled ) Initialize();
        }

        public override void Execute()
        {
            // The write happens only when the two values differ, which avoids a redundant update.
            // After the write, SettingsChanged sets Checked to the value it already holds, so the
            // round trip does not loop.
            if(Checked != _tmmService.MaintenanceSettings.ShowWhitespaceCharacters)
            {
                _tmmService.MaintenanceSettings.ShowWhitespaceCharacters.Value = Checked;
            }
        }

        private void Initialize()
        {
            // This guard keeps repeated true transitions of the condition from adding the
            // SettingsChanged handler more than once.
            if(_isInitialized)
                return;

            _isInitialized                                        = true;
            _tmmService.MaintenanceSettings.SettingsChanged += MaintenanceSettings_SettingsChanged;
            Checked                                               = _tmmService.MaintenanceSettings.ShowWhitespaceCharacters;
        }

        private void MaintenanceSettings_SettingsChanged(object sender, SettingsChangedEventArgs e)
        {
            // When no settings object is present, Checked keeps its last value.
            if( _tmmService.MaintenanceSettings != null )
                Checked = _tmmService.MaintenanceSettings.ShowWhitespaceCharacters;
        }

        private void Condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;

            if ( Enabled ) Initialize();
        }

        private bool _isInitialized;
    }
}
