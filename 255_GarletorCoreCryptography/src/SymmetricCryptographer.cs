/*
 * Encrypts and decrypts strings with one AES instance in CBC mode, carrying ciphertext as base64.
 * The constructor generates and imports a random key, so a new instance works at once, and
 * ImportSymmetricKey swaps in another. Encrypt and Decrypt share the current key and IV.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Garletor.Core.Cryptography
{
	public class SymmetricCryptographer : Hasher, ISymmetricCryptographer
	{
		private readonly Aes _aes;
		private bool _disposedValue;

		public SymmetricCryptographer()
		{
			_aes = Aes.Create();
			_aes.Mode = CipherMode.CBC;
			ImportSymmetricKey(GenerateKey());
		}

		public string Decrypt(string encryptedText)
		{
			using var stream = new MemoryStream(Convert.FromBase64String(encryptedText));
			ICryptoTransform decryptor = _aes.CreateDecryptor(_aes.Key, _aes.IV);
			using var crypt = new CryptoStream(stream, decryptor, CryptoStreamMode.Read);
            using var reader = new StreamReader(crypt);
			return reader.ReadToEnd();
		}

		public string Encrypt(string plainText)
		{
			byte[] cipherTextData;
			ICryptoTransform encryptor = _aes.CreateEncryptor(_aes.Key, _aes.IV);
			using (var stream = new MemoryStream())
			{
				using (var crypt = new CryptoStream(stream, encryptor, CryptoStreamMode.Write))
				{
					using (var writer = new StreamWriter(crypt))
						writer.Write(plainText);

					// The bytes are taken after the writer is disposed, which flushes the final
					// padded block; the closed MemoryStream still returns its bytes.
					cipherTextData = stream.ToArray();
				}
			}

			return Convert.ToBase64String(cipherTextData);
		}

		public string GenerateKey()
		{
			using (var rngCsp = new RNGCryptoServiceProvider())
			{
				// 16 bytes give an AES-128 key, encoded as 24 base64 characters.
				var randos = new byte[16];
				rngCsp.GetBytes(randos);
				return Convert.ToBase64String(randos);
			}
		}

		public ISymmetricCryptographer ImportSymmetricKey(string symmetricKey)
		{
			// The key length must be valid for AES, or the setter throws.
			_aes.Key = Convert.FromBase64String(symmetricKey);
			_aes.IV = new byte[16];
			return this;
		}

		private void Dispose(bool disposing)
		{
			if (!_disposedValue)
			{
				if (disposing)
				{
					_aes.Dispose();
				}

				_disposedValue = true;
			}
		}

		// This code added to correctly implement the disposable pattern.
		public void Dispose()
		{
			// Do not change this code. Put cleanup code in Dispose(bool disposing) above.
			Dispose(true);
		}
	}
}
