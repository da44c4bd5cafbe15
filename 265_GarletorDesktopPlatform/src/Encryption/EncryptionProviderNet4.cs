/*
 * Encrypts and decrypts strings with AES using the key held by the EncryptionProvider base,
 * pairing each ciphertext with its IV through AesCbcCipherText. Encrypt uses the fresh random IV
 * that Aes.Create generates, so encrypting the same text twice gives different output.
 */
using System.IO;
using System.Security.Cryptography;

namespace Garletor.Desktop.Platform.Encryption
{
	public class EncryptionProviderNet4 : EncryptionProvider
	{
		public EncryptionProviderNet4(byte[] key) : base(key)
		{
		}

		public override string Decrypt(string cipherText)
		{
			var cipherTextBytesWithIv = AesCbcCipherText.FromBase64String(cipherText);

			using (var cryptProvider = Aes.Create())
			using (var ms = new MemoryStream(cipherTextBytesWithIv.CipherTextBytes))
			using (var cryptoStream = new CryptoStream(ms, cryptProvider.CreateDecryptor(_key, cipherTextBytesWithIv.Iv), CryptoStreamMode.Read))
			using (var sr = new StreamReader(cryptoStream))
			{
				return sr.ReadToEnd();
			}
		}

		public override string Encrypt(string plainText)
		{
			byte[] cipherText;
			using (var ms = new MemoryStream())
			using (var cryptProvider = Aes.Create())
			{
				using (var cryptoStream = new CryptoStream(ms, cryptProvider.CreateEncryptor(_key, cryptProvider.IV), CryptoStreamMode.Write))
				using (var sw = new StreamWriter(cryptoStream))
					sw.Write(plainText);

				// ToArray runs only after the writer and CryptoStream are disposed, which flushes
				// the final padded block into the memory stream.
				cipherText = ms.ToArray();

				return new AesCbcCipherText(cryptProvider.IV, cipherText).ToString();
			}
		}
	}
}
