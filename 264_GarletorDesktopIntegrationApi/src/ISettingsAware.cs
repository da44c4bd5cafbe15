using Garletor.Desktop.IntegrationApi.Wizard;
using SettingsUiControl = Garletor.Desktop.IntegrationApi.Interfaces.IUISettingsControl;

namespace Garletor.Desktop.IntegrationApi
{
    /// <summary>
    /// Use this interface to integrate their settings into Studio Settings page, as well as into other components that want to update based on settings
    /// </summary>
    /// <typeparam name="TSettings"></typeparam>
    public interface ISettingsAware<TSettings>
    {
        /// <summary>
        /// Holds the Settings of the implementing component
        /// </summary>
        TSettings Settings { get; set; }
    }
}
