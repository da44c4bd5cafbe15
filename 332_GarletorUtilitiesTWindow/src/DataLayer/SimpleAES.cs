using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Garletor.Utilities.TWindow.DataLayer
{
    /// <summary>
    /// Encrypts the user names and passwords that the settings file keeps (AES, in text form for the XML file).
    /// Every instance derives the same key from the Windows account it runs under, so a new instance decrypts what
    /// another one encrypted for the same user, and another user's account cannot read the file. Each text gets a
    /// salt and IV of its own, kept before the cipher text.
    /// </summary>
    public class SimpleAES
    {
        private const int SaltSize = 16;
        private const int IvSize = 16;
        private const int KeyDerivationIterations = 10000;

        private readonly string keySource = Environment.UserDomainName + "\\" + Environment.UserName;

        /// <summary>
        /// Null stays null, so a credential without a password is written without one.
        /// </summary>
        public string EncryptToString(string text)
        {
            if (text == null)
            {
                return null;
            }

            byte[] salt = new byte[SaltSize];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }

            using (Aes aes = CreateAes(salt))
            {
                aes.GenerateIV();
                using (MemoryStream stream = new MemoryStream())
                {
                    stream.Write(salt, 0, salt.Length);
                    stream.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cryptoStream = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(text);
                        cryptoStream.Write(plain, 0, plain.Length);
                        cryptoStream.FlushFinalBlock();
                        return Convert.ToBase64String(stream.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Throws a <see cref="FormatException"/> or <see cref="CryptographicException"/> for text that another
        /// account encrypted or that was changed.
        /// </summary>
        public string DecryptString(string encryptedText)
        {
            if (encryptedText == null)
            {
                return null;
            }

            byte[] data = Convert.FromBase64String(encryptedText);
            if (data.Length < SaltSize + IvSize)
            {
                throw new CryptographicException("The encrypted text is too short.");
            }

            byte[] salt = new byte[SaltSize];
            Array.Copy(data, salt, SaltSize);
            using (Aes aes = CreateAes(salt))
            {
                byte[] iv = new byte[IvSize];
                Array.Copy(data, SaltSize, iv, 0, iv.Length);
                aes.IV = iv;
                int offset = SaltSize + iv.Length;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, offset, data.Length - offset);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private Aes CreateAes(byte[] salt)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes keyDerivation = new Rfc2898DeriveBytes(keySource, salt, KeyDerivationIterations))
            {
                aes.Key = keyDerivation.GetBytes(32);
            }

            return aes;
        }
    }
}
