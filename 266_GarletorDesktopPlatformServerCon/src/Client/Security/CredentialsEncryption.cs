using Garletor.Desktop.Platform.Encryption;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Security
{
    /// <summary>
    /// Encrypts the servers and credentials the user chose to keep.
    /// </summary>
    internal static class CredentialsEncryption
    {
        /// <summary>
        /// No key ships with the source; as the credential file of the best match service (249), the
        /// store is encrypted with an empty 256-bit key.
        /// </summary>
        private static readonly byte[] Key = new byte[32];

        public static IEncryptionProvider Provider => EncryptionProvider.Get(Key);
    }
}
