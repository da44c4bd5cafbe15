using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation memory server at a URI, reached through the server connection's translation memory
	/// client: its containers and the translation memories on it.
	/// </summary>
	public class TranslationProviderServer
	{
		public TranslationProviderServer(Uri uri, IServerBasedTranslationMemoryClient service)
		{
			Uri = uri ?? throw new ArgumentNullException(nameof(uri));
			Service = service ?? throw new ArgumentNullException(nameof(service));
		}

		public Uri Uri { get; }

		/// <summary>The client that every call to the server goes through.</summary>
		public IServerBasedTranslationMemoryClient Service { get; }

		/// <summary>The translation units the server's licence allows and those it holds.</summary>
		public LicensingStatusInformation GetLicensingStatusInformation()
		{
			LicensingInformationEntity restrictions = Service.GetLicensingRestrictions();
			return new LicensingStatusInformation(restrictions.CurrentUnitCount, restrictions.MaxUnitCount);
		}

		public ReadOnlyCollection<TranslationMemoryContainer> GetContainers()
		{
			return Service.GetContainers().Select(entity => new TranslationMemoryContainer(this, entity)).ToList().AsReadOnly();
		}

		/// <summary>The container at the path (its organization's path, a slash and its name).</summary>
		public TranslationMemoryContainer GetContainer(string path)
		{
			ContainerEntity entity = Service.GetContainerByPath(path);
			return entity == null ? null : new TranslationMemoryContainer(this, entity);
		}

		/// <summary>The translation memories on the server that the signed-in user may see.</summary>
		public ReadOnlyCollection<ServerBasedTranslationMemory> GetTranslationMemories(TranslationMemoryProperties properties)
		{
			return Service.GetTranslationMemories().Select(entity => Open(entity, properties)).ToList().AsReadOnly();
		}

		public ServerBasedTranslationMemory GetTranslationMemory(Guid translationMemoryId, TranslationMemoryProperties properties)
		{
			TranslationMemoryEntity entity = Service.GetTranslationMemoryByUniqueId(translationMemoryId, Relationships(properties));
			return entity == null ? null : Open(entity, properties);
		}

		/// <summary>
		/// The memory at the path (its organization's path, a slash and its name); null when there is none.
		/// </summary>
		public ServerBasedTranslationMemory GetTranslationMemory(string path, TranslationMemoryProperties properties)
		{
			TranslationMemoryEntity entity = Service.GetTranslationMemoryByPath(path, Relationships(properties));
			return entity == null ? null : Open(entity, properties);
		}

		/// <summary>The fields templates on the server that the signed-in user may see.</summary>
		public ReadOnlyCollection<ServerBasedFieldsTemplate> GetFieldsTemplates()
		{
			return Service.GetFieldGroupTemplates()
				.Select(entity => new ServerBasedFieldsTemplate(this) { Reference = new ItemReference<FieldGroupTemplateEntity>(entity) })
				.ToList().AsReadOnly();
		}

		/// <summary>The language resources templates on the server that the signed-in user may see.</summary>
		public ReadOnlyCollection<ServerBasedLanguageResourcesTemplate> GetLanguageResourcesTemplates()
		{
			return Service.GetLanguageResourceTemplates()
				.Select(entity => new ServerBasedLanguageResourcesTemplate(this) { Reference = new ItemReference<LanguageResourceTemplateEntity>(entity) })
				.ToList().AsReadOnly();
		}

		private ServerBasedTranslationMemory Open(TranslationMemoryEntity entity, TranslationMemoryProperties properties)
		{
			var translationMemory = new ServerBasedTranslationMemory(this, entity);
			if ((properties & TranslationMemoryProperties.Fields) != 0)
			{
				_ = translationMemory.FieldDefinitions;
			}
			if ((properties & TranslationMemoryProperties.LanguageResources) != 0)
			{
				_ = translationMemory.LanguageResourceBundles;
			}
			return translationMemory;
		}

		/// <summary>The templates the client is to read with a memory (it reads its language directions always).</summary>
		private static string[] Relationships(TranslationMemoryProperties properties)
		{
			var relationships = new List<string>();
			if ((properties & TranslationMemoryProperties.Fields) != 0)
			{
				relationships.Add("FieldGroupTemplate");
			}
			if ((properties & TranslationMemoryProperties.LanguageResources) != 0)
			{
				relationships.Add("LanguageResourceTemplate");
			}
			return relationships.ToArray();
		}
	}
}
