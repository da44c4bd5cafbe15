using System;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory
{
	/// <summary>
	/// A language resources template kept on a translation memory server.
	/// </summary>
	public class ServerBasedLanguageResourcesTemplate
	{
		public ServerBasedLanguageResourcesTemplate(TranslationProviderServer translationProviderServer)
		{
			TranslationProviderServer = translationProviderServer ?? throw new ArgumentNullException(nameof(translationProviderServer));
		}

		/// <summary>The server the template is kept on.</summary>
		public TranslationProviderServer TranslationProviderServer { get; }
	}
}
