using System;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation provider could not be opened because there are no (valid) credentials to sign in with.
	/// </summary>
	[Serializable]
	public class TranslationProviderAuthenticationException : Exception
	{
		public TranslationProviderAuthenticationException()
			: base("The translation provider needs credentials to sign in.")
		{
		}

		public TranslationProviderAuthenticationException(string message)
			: base(message)
		{
		}
	}
}
