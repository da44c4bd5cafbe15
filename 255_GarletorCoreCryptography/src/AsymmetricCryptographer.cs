/*
 * Wraps one RSA instance that every method shares. Keys come from construction, regeneration or a
 * JSON import, and can be read back as base64 JSON. Unicode text is encrypted and decrypted with
 * PKCS#1 padding and carried as base64.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Garletor.Core.Cryptography
{
	public class AsymmetricCryptographer : Hasher, IAsymmetricCryptographer
	{
		private RSA _rsa;
		private bool _disposedValue;

		public AsymmetricCryptographer()
		{
			_rsa = RSA.Create();
		}

		public IAsymmetricCryptographer GeneratePublicPrivateKeys()
		{
			_rsa = RSA.Create();
			return this;
		}

		public IAsymmetricCryptographer ImportAsymmetricKeys(string rsaJsonKey)
		{
			try
			{
				// The JSON text is parsed into base64 fields and implicitly converted to
				// RSAParameters. Malformed JSON, bad base64 and rejected key values all surface as
				// InvalidDataException.
				_rsa.ImportParameters(rsaJsonKey.ToJson());
			}
			catch (Exception ex)
			{
				throw new InvalidDataException("Invalid JSON RSA key.", ex);
			}

			return this;
		}

		public (RSAParametersJson publicParameters, RSAParametersJson privateParameters) GetImportedPublicPrivateKeys()
			=> (ToJson(_rsa, false), ToJson(_rsa, true));

		public string Encrypt(string plainText)
		{
			// The text is encoded as UTF-16, so "ab" becomes 4 bytes.
			byte[] data = Encoding.Unicode.GetBytes(plainText);
			return Convert.ToBase64String(_rsa.Encrypt(data, RSAEncryptionPadding.Pkcs1));
		}

		public string Decrypt(string encryptedText)
		{
			byte[] data = Convert.FromBase64String(encryptedText);
			byte[] decryptedBytes = _rsa.Decrypt(data, RSAEncryptionPadding.Pkcs1);
			return Encoding.Unicode.GetString(decryptedBytes);
		}

		private static RSAParametersJson ToJson(RSA rsa, bool includePrivateParameters)
		{
			RSAParameters parameters;
			try
			{
				parameters = rsa.ExportParameters(includePrivateParameters);
			}
			catch
			{
				// Exporting the private parameters of a public-only key throws, so that half comes
				// back null.
				return null;
			}
           
			return parameters.ToJson();
		}

		private void Dispose(bool disposing)
		{
			if (!_disposedValue)
			{
				if (disposing)
				{
					_rsa.Dispose();
				}

				_rsa = null;

				_disposedValue = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}
	}
}
