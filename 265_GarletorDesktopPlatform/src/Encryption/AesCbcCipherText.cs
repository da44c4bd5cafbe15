/*
 * Pairs an IV with ciphertext and stores both as one Base64 string: the 16 IV bytes first, then
 * the ciphertext.
 */
using System;
using System.Linq;

namespace Garletor.Desktop.Platform.Encryption
{
    internal class AesCbcCipherText
    {
        public const int IvSize = 16;

        public AesCbcCipherText(byte[] iv, byte[] cipherTextBytes)
        {
            Iv = iv;
            CipherTextBytes = cipherTextBytes;
        }

        public byte[] CipherTextBytes { get; }
        public byte[] Iv { get; }

        public static AesCbcCipherText FromBase64String(string data)
        {
            var dataBytes = Convert.FromBase64String(data);

            // Fewer than 16 decoded bytes give a short IV and an empty ciphertext, with no error
            // raised here.
            return new AesCbcCipherText(dataBytes.Take(IvSize).ToArray(), dataBytes.Skip(IvSize).ToArray());
        }

        public override string ToString()
        {
            return Convert.ToBase64String(Iv.Concat(CipherTextBytes).ToArray());
        }
    }
}
