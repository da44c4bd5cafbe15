using Garletor.Core.FileCheck;

namespace Garletor.DesktopLicensing
{
    /// <summary>
    /// A delegate returning license info that is displayed in the Licensing Dialogs. Use for localizing license info.
    /// </summary>
    public delegate string LicenseInfoProviderDelegate(License license);
}
