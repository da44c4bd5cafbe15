/*
 * Gives access to HKEY_CURRENT_USER through IRegistry, and wraps each created or opened subkey in
 * a RegistryKeyWrapper.
 */
using Microsoft.Win32;
using Garletor.Desktop.Platform.Interfaces;
using System.Diagnostics.CodeAnalysis;

namespace Garletor.Desktop.Platform.Implementation
{
    [ExcludeFromCodeCoverage]
    public class RegistryWrapper : IRegistry
    {
        public void CloseCurrentUserKey()
        {
            Registry.CurrentUser.Close();
        }

        public IRegistryKey CreateCurrentUserSubKey(string name)
        {
            // CreateSubKey opens the subkey for writing if it already exists, and creates it
            // otherwise.
            var key = Registry.CurrentUser.CreateSubKey(name);
            return new RegistryKeyWrapper(key);
        }

        public IRegistryKey OpenCurrentUserSubKey(string name, bool writable)
        {
            // When the subkey is missing, OpenSubKey returns null, yet a wrapper is still returned
            // around that null key.
            var key = Registry.CurrentUser.OpenSubKey(name, writable);
            return new RegistryKeyWrapper(key);
        }
    }
}
