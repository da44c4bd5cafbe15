namespace Garletor.Common.Licensing.Provider.Core.UI
{
    /// <summary>
    /// What the licensing pages ask of the view that holds them.
    /// </summary>
    public interface ILicenseManagerView
    {
        bool IsProcessInProgress { get; set; }

        void ShowStatusPage();

        void ShowAlternativeActivationOptionsPage();

        /// <summary>
        /// Takes the license from the named license server and shows the resulting status.
        /// </summary>
        void PerformNetworkActivation(string serverName);
    }
}
