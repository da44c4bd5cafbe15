/*
 * Abstract base for string encryptors that keeps the key in a protected field for subclasses; Get
 * always builds an EncryptionProviderNet4 around the given key.
 */
namespace Garletor.Desktop.Platform.Encryption
{
    public abstract class EncryptionProvider : IEncryptionProvider
    {
        protected readonly byte[] _key;

        public abstract string Decrypt(string cipherText);

        public abstract string Encrypt(string plainText);

        protected EncryptionProvider(byte[] key)
        {
            _key = key;
        }

        public static EncryptionProvider Get(byte[] key)
        {
            return new EncryptionProviderNet4(key);
        }
    }
}
