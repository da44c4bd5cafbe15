/*
 * Declares writing and reading a credential store through a stream, with each call taking a byte
 * array as its encryption key.
 */
using System.IO;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.TranslationStudio.Terminology
{
	public interface ITerminologyCredentialStoreSerializer
	{
		void Serialize(TerminologyProviderCredentialStore terminologyProviderCredentialStore, Stream stream, byte[] encryptionKey);
		TerminologyProviderCredentialStore Deserialize(Stream stream, byte[] encryptionKey);
	}
}
