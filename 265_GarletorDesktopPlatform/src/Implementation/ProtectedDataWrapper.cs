/*
 * Passes Protect and Unprotect calls unchanged to the Windows ProtectedData API, so callers can
 * depend on IProtectedData instead of the static class.
 */
using Garletor.Desktop.Platform.Interfaces;

namespace Garletor.Desktop.Platform.Implementation
{
    internal class ProtectedDataWrapper : IProtectedData
    {
        public byte[] Protect(byte[] userData, byte[] optionalEntropy, System.Security.Cryptography.DataProtectionScope scope)
        {
            return System.Security.Cryptography.ProtectedData.Protect(userData, optionalEntropy, scope);
        }

        /// <summary>
        /// Unprotect only succeeds with the same optionalEntropy that was passed to Protect;
        /// otherwise ProtectedData throws a CryptographicException.
        /// </summary>
        public byte[] Unprotect(byte[] userData, byte[] optionalEntropy, System.Security.Cryptography.DataProtectionScope scope)
        {
            return System.Security.Cryptography.ProtectedData.Unprotect(userData, optionalEntropy, scope);
        }
    }
}
