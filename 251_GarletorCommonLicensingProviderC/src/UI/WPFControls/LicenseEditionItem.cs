using Garletor.Common.Licensing.Provider.Core.UI.Mvvm;

namespace Garletor.Common.Licensing.Provider.Core.UI.WPFControls
{
    /// <summary>
    /// One edition offered for selection: Name is the configured edition id, Description its display
    /// name, and IsEnabled whether the license server has it.
    /// </summary>
    public class LicenseEditionItem : ViewModelBase
    {
        public LicenseEditionItem()
        {
            IsEnabled = true;
        }

        public string Name
        {
            get => Get(() => Name);
            set => Set(() => Name, value);
        }

        public string Description
        {
            get => Get(() => Description);
            set => Set(() => Description, value);
        }

        public bool IsEnabled
        {
            get => Get(() => IsEnabled);
            set => Set(() => IsEnabled, value);
        }
    }
}
