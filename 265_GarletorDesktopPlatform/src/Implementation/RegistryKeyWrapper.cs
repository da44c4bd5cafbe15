/*
 * Puts a RegistryKey behind IRegistryKey, passing each call straight through to the key it holds.
 */
using Microsoft.Win32;
using Garletor.Desktop.Platform.Interfaces;
using System.Diagnostics.CodeAnalysis;

namespace Garletor.Desktop.Platform.Implementation
{
    [ExcludeFromCodeCoverage]
    public class RegistryKeyWrapper : IRegistryKey
    {
        private readonly RegistryKey _regKey;

        public RegistryKeyWrapper(RegistryKey regKey)
        {
            // The key may be null, because RegistryWrapper wraps OpenSubKey results without
            // checking them. GetValue handles a null key, but GetValueNames, SetValue and ToString
            // would throw NullReferenceException.
            _regKey = regKey;
        }

        public string[] GetValueNames()
        {
            return _regKey.GetValueNames();
        }

        public void SetValue(string name, object value)
        {
            _regKey.SetValue(name, value);
        }

        public object GetValue(string name)
        {
            // Returns null when the named value, or the key itself, does not exist.
            return _regKey?.GetValue(name);
        }

        public override string ToString()
        {
            return _regKey.ToString();
        }

    }
}
