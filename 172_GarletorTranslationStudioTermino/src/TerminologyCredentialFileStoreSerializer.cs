using System;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.TranslationStudio.Terminology
{
	/// <summary>
	/// These is the class that handle the load and save of <see cref="T:Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore" /> to the file system.
	/// </summary>
	public class TerminologyCredentialFileStoreSerializer : ITerminologyCredentialFileStoreSerializer
	{
		/// <summary>
		/// Loads and saves the credential store file, encrypted with a random key kept in a second
		/// file that is protected for the current user.
		/// </summary>
		private readonly IFile _file;
		private readonly ITerminologyCredentialStoreSerializer _terminologyCredentialStoreSerializer;
		private readonly IProtectedData _protectedDataWrapper;
		private readonly ILogger<TerminologyCredentialFileStoreSerializer> _logger;

		public const string CouldNotDeleteCredentialStoreFile = "Could not delete terminology provider credential store file";

		public const string CouldNotDeleteEncryptionKeyFile = "Could not delete encryption key file";

		public const string CouldNotSaveCredentialStore = "Could not save the terminology provider credential store";

		public const string CouldNotLoadCredentialStore = "Could not load the terminology provider credential store";

		private static readonly byte[] EncryptionEntropy = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

		public TerminologyCredentialFileStoreSerializer(
				ITerminologyCredentialStoreSerializer terminologyCredentialStoreSerializer, 
				IFile file,
				IProtectedData protectedDataWrapper,
				ILogger<TerminologyCredentialFileStoreSerializer> logger)
		{
			_terminologyCredentialStoreSerializer = terminologyCredentialStoreSerializer;
			_file = file;
			_protectedDataWrapper = protectedDataWrapper;
			_logger = logger;
		}

		/// <summary>
		/// This method deserializes <see cref="T:Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore" /> from the file system.
		/// </summary>
		/// <param name="terminologyProviderCredentialStoreFilePath">The <see cref="T:Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore" /> file path.</param>
		/// <returns></returns>
		public TerminologyProviderCredentialStore Deserialize(string terminologyProviderCredentialStoreFilePath)
		{
			// A missing file gives an empty store; nothing is created on load.
			if (_file.Exists(terminologyProviderCredentialStoreFilePath))
			{
				try
				{
					var key = GetEncryptionKey(terminologyProviderCredentialStoreFilePath);

					using (var fileStream = _file.OpenRead(terminologyProviderCredentialStoreFilePath))
					{
						return _terminologyCredentialStoreSerializer.Deserialize(fileStream, key);
					}
				}
				catch (Exception e)
				{
					_logger.LogError(e, CouldNotLoadCredentialStore);

					// Any load failure, such as a wrong key, a corrupt file or a key another user
					// protected, deletes both files so the next save starts fresh with a new key.
					DeleteTerminologyProviderCredentialStoreFile(terminologyProviderCredentialStoreFilePath);
					DeleteEncryptionKeyFile(terminologyProviderCredentialStoreFilePath);
				}
			}

			// Callers always get a store back, never null, even after a failed load.
			return new TerminologyProviderCredentialStore();
		}

		/// <summary>
		/// This method serializes <see cref="T:Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore" /> to the file system.
		/// </summary>
		/// <param name="terminologyProviderCredentialStore">The <see cref="T:Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore" />.</param>
		/// <param name="terminologyProviderCredentialStoreFilePath">the <see cref="T:Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore" /> file path.</param>
		public void Serialize(TerminologyProviderCredentialStore terminologyProviderCredentialStore, string terminologyProviderCredentialStoreFilePath)
		{
			try
			{
				// The key is fetched before the store file is truncated, so a key failure leaves
				// the old store file intact.
				var encryptionKey = GetEncryptionKey(terminologyProviderCredentialStoreFilePath);

				using (var fileStream = _file.Create(terminologyProviderCredentialStoreFilePath))
				{
					_terminologyCredentialStoreSerializer.Serialize(terminologyProviderCredentialStore, fileStream.Content, encryptionKey);
				}
			}
			catch (Exception e)
			{
				// Save failures are only logged; the caller is not told the credentials were not
				// written.
				_logger.LogError(e, CouldNotSaveCredentialStore);
			}
		}

		/// <summary>
		/// This method gets the terminology provider store file encryption key.
		/// </summary>
		/// <param name="terminologyProviderCredentialStoreFilePath">The <see cref="T:Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore" /> file path.</param>
		/// <returns></returns>
		private byte[] GetEncryptionKey(string terminologyProviderCredentialStoreFilePath)
		{
			var encryptionKeyFilePath = GetEncryptionKeyFilePath(terminologyProviderCredentialStoreFilePath);

			// The first save creates the key; if the store file is deleted but the key file
			// remains, that key is reused.
			if (!_file.Exists(encryptionKeyFilePath))
			{
				CreateEncryptionKeyFile(encryptionKeyFilePath);
			}

			return GetEncryptionKeyFromFile(encryptionKeyFilePath);
		}

		/// <summary>
		/// This method gets the encryption key file path.
		/// </summary>
		/// <param name="terminologyProviderCredentialStoreFilePath">The <see cref="T:Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore" /> file path.</param>
		/// <returns></returns>
		private string GetEncryptionKeyFilePath(string terminologyProviderCredentialStoreFilePath)
		{
			// The key file sits beside the store with "2" appended to the name, so both must be
			// moved or deleted together.
			return terminologyProviderCredentialStoreFilePath + "2";
		}

		/// <summary>
		/// This method creates the encryption key file.
		/// </summary>
		/// <param name="encryptionKeyFilePath">The encryption key file path.</param>
		private void CreateEncryptionKeyFile(string encryptionKeyFilePath)
		{
			// 16 bytes gives a 128-bit key for Rijndael.
			var encryptionKey = new byte[16];

			var randomNumberGenerator = RandomNumberGenerator.Create();
			randomNumberGenerator.GetBytes(encryptionKey);

			// Protection is bound to the current Windows user, so another account cannot unprotect
			// the key and the load path then deletes both files.
			var protectedKey = _protectedDataWrapper.Protect(encryptionKey, EncryptionEntropy, DataProtectionScope.CurrentUser);

			_file.WriteAllBytes(encryptionKeyFilePath, protectedKey);
		}

		/// <summary>
		/// This method gets the encryption key from the encryption key file.
		/// </summary>
		/// <param name="encryptionKeyFilePath">The encryption key file path.</param>
		/// <returns></returns>
		private byte[] GetEncryptionKeyFromFile(string encryptionKeyFilePath)
		{
			var protectedKey = _file.ReadAllBytes(encryptionKeyFilePath);

			return _protectedDataWrapper.Unprotect(protectedKey, EncryptionEntropy, DataProtectionScope.CurrentUser);
		}

		private void DeleteTerminologyProviderCredentialStoreFile(string terminologyProviderCredentialStoreFilePath)
		{
			try
			{
				_file.Delete(terminologyProviderCredentialStoreFilePath);
			}
			catch (Exception e)
			{
				_logger.LogError(e, CouldNotDeleteCredentialStoreFile);
			}
		}

		private void DeleteEncryptionKeyFile(string terminologyProviderCredentialStoreFilePath)
		{
			try
			{
				_file.Delete(GetEncryptionKeyFilePath(terminologyProviderCredentialStoreFilePath));
			}
			catch (Exception e)
			{
				_logger.LogError(e, CouldNotDeleteEncryptionKeyFile);
			}
		}
	}
}
