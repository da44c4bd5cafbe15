/*
 * Product license states; the licensing UI shows only Activated as activated.
 */
namespace Garletor.Common.Licensing.Provider.Core
{
    public enum LicenseStatus
    {
        NotActivated,
        Activated,
        Expired
    }
}
