using System;
using System.IO;
using Garletor.Desktop.Platform.Services;
using Garletor.Versioning;

namespace Garletor.TranslationStudio.Terminology
{
	/// <summary>
	/// These is a service class that handles the Studio terminology provider store.
	/// </summary>
	public class TerminologyProviderService : AbstractService, ITerminologyProviderService
	{
		/// <summary>
		/// Holds the credential store for the application, loading it on first use and writing it
		/// back whenever its credentials change.
		/// </summary>
		private readonly ITerminologyCredentialFileStoreSerializer _terminologyCredentialFileStoreSerializer;

		public TerminologyProviderService(ITerminologyCredentialFileStoreSerializer terminologyCredentialFileStoreSerializer)
		{
			_terminologyCredentialFileStoreSerializer = terminologyCredentialFileStoreSerializer;
		}

		private Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore _terminologyProviderCredentialStore;

		public Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore TerminologyCredentialStore
		{
			get
			{
				// Loaded only once; the change handler is attached to this single instance, so a
				// store replaced later would not be saved.
				if (_terminologyProviderCredentialStore == null)
				{
					_terminologyProviderCredentialStore = LoadTerminologyProviderCredentialStore(GetTerminologyProviderCredentialStoreFilePath());

					_terminologyProviderCredentialStore.CredentialsChanged += TerminologyProviderService_CredentialsChanged;
				}

				return _terminologyProviderCredentialStore;
			}
		}

		/// <summary>
		/// This method loads the <see cref="T:Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore"/> from the file system.
		/// </summary>
		/// <param name="terminologyProviderCredentialStoreFilePath">The <see cref="T:Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore" /> file path.</param>
		/// <returns></returns>
		private Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore LoadTerminologyProviderCredentialStore(string terminologyProviderCredentialStoreFilePath)
		{
			return _terminologyCredentialFileStoreSerializer.Deserialize(terminologyProviderCredentialStoreFilePath);
		}

		private void TerminologyProviderService_CredentialsChanged(object sender, EventArgs e)
		{
			// Each change rewrites the whole file, and a failed write is only logged by the
			// serializer.
			SaveTerminologyProviderCredentialStore(GetTerminologyProviderCredentialStoreFilePath(), TerminologyCredentialStore);
		}

		/// <summary>
		/// This method saves the <see cref="T:Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore"/> from the file system.
		/// </summary>
		/// <param name="terminologyProviderCredentialStoreFilePath">The <see cref="T:Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore" /> file path.</param>
		/// <param name="terminologyProviderCredentialStore">The <see cref="T:Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore" />.</param>
		private void SaveTerminologyProviderCredentialStore(string terminologyProviderCredentialStoreFilePath, Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore terminologyProviderCredentialStore)
		{
			_terminologyCredentialFileStoreSerializer.Serialize(terminologyProviderCredentialStore, terminologyProviderCredentialStoreFilePath);
		}

		/// <summary>
		/// This method gets the path to the <see cref="T:Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCredentialStore"/> file.
		/// </summary>
		/// <returns></returns>
		private string GetTerminologyProviderCredentialStoreFilePath()
		{
			// The store lives in the versioned user app data folder, so each version has its own
			// credentials file.
			return Path.Combine(VersionedPaths.UserAppDataPath, "TerminologyProviderCredentialStore.bin");
		}
	}
}
