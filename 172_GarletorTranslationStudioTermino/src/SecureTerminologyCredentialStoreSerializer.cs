/*
 * Encrypts and decrypts the credential store as XML through a Rijndael CryptoStream, with the key
 * supplied by the caller.
 */
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.TranslationStudio.Terminology
{
	internal class SecureTerminologyCredentialStoreSerializer : ITerminologyCredentialStoreSerializer
	{
		/// <summary>
		/// Both methods use this same IV, so a stream written by Serialize can be read back by
		/// Deserialize only with the same key.
		/// </summary>
		private static readonly byte[] EncryptionIV = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

		public TerminologyProviderCredentialStore Deserialize(Stream stream, byte[] encryptionKey)
		{
			using (var aes = Rijndael.Create())
			{
				using (var decryptor = aes.CreateDecryptor(encryptionKey, EncryptionIV))
				{
					using (var secureStream = new CryptoStream(stream, decryptor, CryptoStreamMode.Read))
					{
						var xmlSerializer = new XmlSerializer(typeof(TerminologyProviderCredentialStore));
						return (TerminologyProviderCredentialStore)xmlSerializer.Deserialize(secureStream);
					}
				}
			}
		}

		public void Serialize(TerminologyProviderCredentialStore terminologyProviderCredentialStore, Stream stream, byte[] encryptionKey)
		{
			using (var aes = Rijndael.Create())
			{
				using (var encryptor = aes.CreateEncryptor(encryptionKey, EncryptionIV))
				{
					// Disposing the CryptoStream writes the final padded block, and it also
					// disposes the stream passed in.
					using (var secureStream = new CryptoStream(stream, encryptor, CryptoStreamMode.Write))
					{
						var xmlSerializer = new XmlSerializer(typeof(TerminologyProviderCredentialStore));
						xmlSerializer.Serialize(secureStream, terminologyProviderCredentialStore);
					}
				}
			}
		}
	}
}
