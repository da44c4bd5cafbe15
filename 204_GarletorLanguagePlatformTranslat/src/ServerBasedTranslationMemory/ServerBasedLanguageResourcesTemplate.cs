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

		public string Name => Entity?.Name;

		/// <summary>The template as the server keeps it, asked for once.</summary>
		private LanguageResourceTemplateEntity Entity
		{
			get
			{
				if (_entity == null && Reference != null)
				{
					_entity = Reference.Entity ?? (Reference.ForeignKey?.Value is Guid id ? TranslationProviderServer.Service.GetLanguageResourceTemplateByUniqueId(id) : null);
				}
				return _entity;
			}
		}

		private LanguageResourceTemplateEntity _entity;
	}
}
