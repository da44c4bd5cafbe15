using Microsoft.Win32;

namespace Garletor.Common.Licensing.Provider.Core
{
    /// <summary>
    /// Reads and writes licensing values under a registry path of the current user.
    /// </summary>
    public class LicenseRegistryAccess
    {
        private readonly string _currentUserRegistryPath;

        public LicenseRegistryAccess(string currentUserRegistryPath)
        {
            _currentUserRegistryPath = currentUserRegistryPath;
        }

        /// <summary>
        /// The stored value, or null when there is none.
        /// </summary>
        public string ReadValue(string name)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(_currentUserRegistryPath))
            {
                return key?.GetValue(name) as string;
            }
        }

        /// <summary>
        /// Stores the value; null removes it.
        /// </summary>
        public void WriteValue(string name, string value)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(_currentUserRegistryPath))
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
