/*
 * Resolves a provider URI to a translation memory and runs import or export on it. Each action
 * looks up the provider item by URI and loads its provider through the helper. If the provider is
 * a translation memory, it is converted into a management object through the project's management
 * service, and that object goes to the action handler. AllowsImportExport decides availability
 * from the helper's TM support and filter checks alone.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using ITranslationMemory = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.ProviderActions.ImportExport
{
	public class ImportExportActions
	{
		private readonly IProjectProvidersObject _projectProvidersObject;
		private readonly IProviderHelper _providerHelper;
		private readonly IProviderActions _actions;

		public ImportExportActions(
			IProjectProvidersObject projectsProviderObject, 
			IProviderHelper providerHelper, 
			IProviderActions actions)
		{
			_projectProvidersObject = projectsProviderObject;
			_providerHelper = providerHelper;
			_actions = actions;
		}

		public void Import(Uri uri)
		{
			var providerItem = _providerHelper.GetTranslationProviderItem(uri);
			var provider = _providerHelper.GetTranslationProvider(providerItem, false, true);

			var tmManagementObject = provider is ITranslationMemory translationMemory
				? _projectProvidersObject.TranslationMemoryManagementService.GetTranslationMemoryManagementObject(translationMemory)
				: null;

			// Import is skipped when the provider is not a translation memory or no management
			// object comes back.
			if (tmManagementObject != null)
			{
				_actions.Import(tmManagementObject);
			}
		}

		public void Export(Uri uri)
		{
			var providerItem = _providerHelper.GetTranslationProviderItem(uri);
			var provider = _providerHelper.GetTranslationProvider(providerItem, false, true);
			var tmManagementObject = provider is ITranslationMemory translationMemory
				? _projectProvidersObject.TranslationMemoryManagementService.GetTranslationMemoryManagementObject(translationMemory)
				: null;

			// Unlike Import, a null management object is passed on; the ProviderActions handler
			// built by ImportExportViewModel does nothing for null on export.
			_actions.Export(tmManagementObject);
		}

		public bool AllowsImportExport(Uri uri)
		{
			var providerItem = _providerHelper.GetTranslationProviderItem(uri);
			if (providerItem == null)
			{
				return false;
			}

			// Available only for a known item that the helper reports as a TM and not filtered
			// out; the provider itself is not loaded here.
			return _providerHelper.SupportsTm(providerItem) && !_providerHelper.CheckIsFiltered(providerItem);
		}
	}
}
