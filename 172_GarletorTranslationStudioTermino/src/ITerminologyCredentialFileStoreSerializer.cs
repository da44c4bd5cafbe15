/*
 * Declares saving a terminology provider credential store to a file path and loading one back from
 * a path.
 */
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.TranslationStudio.Terminology
{
	public interface ITerminologyCredentialFileStoreSerializer
	{
		void Serialize(TerminologyProviderCredentialStore terminologyProviderCredentialStore, string terminologyProviderCredentialStoreFilePath);
		TerminologyProviderCredentialStore Deserialize(string terminologyProviderCredentialStoreFilePath);
	}
}
