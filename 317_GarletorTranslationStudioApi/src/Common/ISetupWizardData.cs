using Garletor.Desktop.Platform.Wizard;

namespace Garletor.TranslationStudio.Api.Common
{
    /// <summary>
    /// Provides access to the wizard data collection.
    /// </summary>
    public interface ISetupWizardData : IWizardData
    {
        /// <summary>
        /// Whether the setup wizard installs the sample content.
        /// </summary>
        bool InstallSamples { get; set; }
    }

}
