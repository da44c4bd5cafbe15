using Microsoft.Win32;

namespace Garletor.DesktopLicensing.Core
{
    /// <summary>
    /// Keeps the activation code in use and the last deactivation certificate in the registry of
    /// the current user, under the product's path.
    /// </summary>
    public class LicenseRegistryAccess
    {
        private const string LicenseCodeValue = "LicenseCode";
        private const string DeactivationCodeValue = "DeactivationCode";

        private readonly string _registryPath;

        public LicenseRegistryAccess(string registryPath)
        {
            _registryPath = registryPath;
        }

        /// <summary>
        /// The stored activation code, or an empty string.
        /// </summary>
        public string ReadLicenseCode()
        {
            using (var key = Registry.CurrentUser.OpenSubKey(_registryPath))
            {
                return key?.GetValue(LicenseCodeValue) as string ?? string.Empty;
            }
        }

        public void SaveLicenseCode(string code)
        {
            Write(LicenseCodeValue, code);
        }

        public void ClearLicenseCode()
        {
            Write(LicenseCodeValue, null);
        }

        public void SaveDeactivationCode(string code)
        {
            Write(DeactivationCodeValue, code);
        }

        public void ClearDeactivationCode()
        {
            Write(DeactivationCodeValue, null);
        }

        private void Write(string name, string value)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(_registryPath))
            {
                if (value == null)
                {
                    key.DeleteValue(name, false);
                }
                else
                {
                    key.SetValue(name, value);
                }
            }
        }
    }
}
