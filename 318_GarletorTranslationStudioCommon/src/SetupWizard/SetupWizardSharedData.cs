/*
 * Keeps the wizard's sample-installation choice in the user settings' sample data group instead of
 * a local field. Reads and writes go straight through to the settings service.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.Common.SetupWizard
{
    public class SetupWizardSharedData : ISharedWizardData
    {
        private readonly IUserSettingsService _userSettingsService;

        public SetupWizardSharedData(IUserSettingsService userSettingsService)
        {
            _userSettingsService = userSettingsService;
        }

        /// <summary>
        /// There is no backing field. Each get and set looks up the settings group again, so the
        /// value always matches the current settings.
        /// </summary>
        public bool InstallSamples
        {
            get => _userSettingsService.UserSettings.GetSettingsGroup<SampleDataSettingsGroup>()
                .ShouldInstallSamples.Value;
            set => _userSettingsService.UserSettings.GetSettingsGroup<SampleDataSettingsGroup>()
                .ShouldInstallSamples.Value = value;
        }
    }
}
