/*
 * Produces the language resource templates offered to the user. A default file-based template
 * always comes first, followed by one template per language resource group of the given management
 * service. The default is created lazily and cached, so every returned list starts with the same
 * instance. The custom templates are rebuilt on each call.
 */
using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemoryApi;

using Garletor.TranslationStudio.Api.TranslationMemoryManager;

using Garletor.TranslationStudio.Common.TranslationMemory;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Services
{
	public class TemplateProvider : ITemplateProvider
	{
		/// <summary>
		/// Cached per provider instance; it is created on first use by GetDefaultTemplate.
		/// </summary>
		private ILanguageResourcesTemplate _defaultTemplate;

		public IList<ILanguageResourcesTemplate> GetAllTemplates(ITranslationMemoryManagementService translationMemoryManagementService)
		{
			List<ILanguageResourcesTemplate> list = new List<ILanguageResourcesTemplate>();
			list.AddRange(GetCustomTemplates(translationMemoryManagementService));
			// Inserting at index 0 after the custom templates are added puts the default first; a
			// null service gives a list holding only the default.
			list.Insert(0, GetDefaultTemplate());
			return list;
		}

		private ILanguageResourcesTemplate GetDefaultTemplate()
		{
			if (_defaultTemplate == null)
			{
				_defaultTemplate = new FileBasedLanguageResourcesTemplate
				{
					Name = StringResources.TranslationMemoryPropertiesControl_DefaultResourceGroupItem
				};
			}
			return _defaultTemplate;
		}

		private ICollection<ILanguageResourcesTemplate> GetCustomTemplates(ITranslationMemoryManagementService translationMemoryManagementService)
		{
			ICollection<ILanguageResourcesTemplate> collection = new List<ILanguageResourcesTemplate>();
			if (translationMemoryManagementService != null)
			{
				foreach (ILanguageResourceGroupTemplateManagementObject languageResourceGroup in translationMemoryManagementService.LanguageResourceGroups)
				{
					ILanguageResourcesTemplate languageResourcesTemplate = languageResourceGroup.LanguageResourcesTemplate;
					// Each group's template is converted through LanguagePlatformUtilities and
					// collected in the service's enumeration order.
					ILanguageResourcesTemplate size = LanguagePlatformUtilities.CreateLanguageResourceGroupTemplate(languageResourcesTemplate);
					collection.Add(size);
				}
				return collection;
			}
			// A null service gives an empty collection rather than null, so AddRange in
			// GetAllTemplates still works.
			return collection;
		}
	}
}
