namespace Garletor.Common.Licensing.Provider.Core
{
    /// <summary>
    /// A product license as a provider hands it out.
    /// </summary>
    public interface IProductLicense
    {
        LicenseStatus Status { get; }

        LicenseModeDetails ModeDetail { get; }

        /// <summary>
        /// Checks the license with the licensing system; true only when it allows the product to run.
        /// </summary>
        bool Authorize();

        /// <summary>
        /// Gives back a seat or usage taken from the licensing system.
        /// </summary>
        void CheckIn();
    }
}
