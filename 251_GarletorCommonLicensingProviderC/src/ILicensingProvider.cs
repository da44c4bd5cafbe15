using System;

namespace Garletor.Common.Licensing.Provider.Core
{
    /// <summary>
    /// A licensing system that hands out the product license; disposing it releases what it holds.
    /// </summary>
    public interface ILicensingProvider : IDisposable
    {
        /// <summary>
        /// The current product license, or null when the provider has none to give.
        /// </summary>
        IProductLicense GetProductLicense();

        /// <summary>
        /// The ids of the license features that the configured license server offers.
        /// </summary>
        string[] GetFeaturesAvailableOnServer();
    }
}
