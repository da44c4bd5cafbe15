/*
 * Gives extra detail on a product license's mode, alongside its status.
 */
namespace Garletor.Common.Licensing.Provider.Core
{
    public enum LicenseModeDetails
    {
        None,
        LicenseServerNotRunning
    }
}
