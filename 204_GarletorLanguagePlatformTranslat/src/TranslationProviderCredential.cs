namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A credential a translation provider signs in with, in the provider's own form, and whether it is
	/// kept after the program ends.
	/// </summary>
	public class TranslationProviderCredential
	{
		public TranslationProviderCredential(string credential, bool persist)
		{
			Credential = credential;
			Persist = persist;
		}

		public string Credential { get; }

		public bool Persist { get; }
	}
}
