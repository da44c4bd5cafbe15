using System;
using System.Linq;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A fields template kept on a translation memory server.
	/// </summary>
	public class ServerBasedFieldsTemplate : IFieldsTemplate
	{
		private FieldGroupTemplateEntity _entity;

		public ServerBasedFieldsTemplate(TranslationProviderServer translationProviderServer)
		{
			TranslationProviderServer = translationProviderServer ?? throw new ArgumentNullException(nameof(translationProviderServer));
		}

		/// <summary>The server the template is kept on.</summary>
		public TranslationProviderServer TranslationProviderServer { get; }

		/// <summary>The template on the server, as a memory that takes it refers to it.</summary>
		internal ItemReference<FieldGroupTemplateEntity> Reference { get; set; }

		public string Name => Entity?.Name;

		/// <summary>The template's fields, as the server keeps them.</summary>
		public FieldDefinitionCollection FieldDefinitions
		{
			get
			{
				var fields = new FieldDefinitionCollection();
				foreach (FieldEntity fieldEntity in Entity?.Fields ?? Enumerable.Empty<FieldEntity>())
				{
					var definition = new FieldDefinition(fieldEntity.Name, fieldEntity.ValueType ?? LanguagePlatform.TranslationMemory.FieldValueType.Unknown);
					foreach (PicklistItemEntity item in fieldEntity.PickListItems ?? Enumerable.Empty<PicklistItemEntity>())
					{
						definition.PicklistItems.Add(new PicklistItemDefinition(item.Name));
					}
					fields.Add(definition);
				}
				return fields;
			}
		}

		/// <summary>The template as the server keeps it, asked for once.</summary>
		private FieldGroupTemplateEntity Entity
		{
			get
			{
				if (_entity == null && Reference != null)
				{
					_entity = Reference.Entity ?? (Reference.ForeignKey?.Value is Guid id ? TranslationProviderServer.Service.GetFieldGroupTemplateByUniqueId(id) : null);
				}
				return _entity;
			}
		}
	}
}
