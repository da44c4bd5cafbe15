using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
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

		/// <summary>The template on the server, as a memory that takes it refers to it.</summary>
		internal ItemReference<LanguageResourceTemplateEntity> Reference { get; set; }
	}
}
