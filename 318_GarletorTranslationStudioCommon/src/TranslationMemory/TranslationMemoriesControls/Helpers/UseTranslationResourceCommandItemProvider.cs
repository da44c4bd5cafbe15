/*
 * Builds the list of command items offered for adding translation resources. The two built-in
 * file-based and server-based TM entries come first, followed by one entry for each plug-in UI
 * factory registered with the provider service. Every item is given the project configuration, the
 * shared provider object and LanguageDirection as it stands at build time, so the direction should
 * be assigned before any list is built.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.BestMatchService.TranslationProvider;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Helpers
{
	public class UseTranslationResourceCommandItemProvider : IUseTranslationResourceCommandItemProvider
	{
		private readonly IProjectProvidersObject _projectsProvidersObject;

		public UseTranslationResourceCommandItemProvider(IProjectProvidersObject projectsProvidersObject)
		{
			// The service is copied from the shared object at construction; reassigning the
			// property later changes where plug-in factories are read from.
			TranslationProviderService = projectsProvidersObject.TranslationProviderService;
			_projectsProvidersObject = projectsProvidersObject;
		}

		public ILanguageDirection LanguageDirection { get; set; }
		public ITranslationProviderService TranslationProviderService { get; set; }

		/// <summary>
		/// System items always come before plug-ins, and every call builds fresh collections.
		/// </summary>
		public ObservableCollection<ICommandItem> GetAllCommands(IProjectConfiguration projectConfiguration)
		{
			var commandItems = new ObservableCollection<ICommandItem>();

			var systemTranslationResourceProviders =
				GetSystemTranslationResourceProviders(projectConfiguration);

			foreach (var provider in systemTranslationResourceProviders)
			{
				commandItems.Add(provider);
			}

			var pluginsTranslationResourceProviders =
				GetPluginProviders(projectConfiguration);

			foreach (var provider in pluginsTranslationResourceProviders)
			{
				commandItems.Add(provider);
			}

			return commandItems;
		}

		/// <summary>
		/// Uses new UI factory instances and display names from string resources, and reads
		/// LanguageDirection at call time.
		/// </summary>
		public ObservableCollection<ICommandItem> GetSystemTranslationResourceProviders(IProjectConfiguration projectConfiguration)
		{
			return new ObservableCollection<ICommandItem>
			{
				new CommandItem(
					projectConfiguration,
					new FileBasedTranslationMemoryWinFormsUI(),
					_projectsProvidersObject,
					StringResources.FileBasedTM_ProviderName,
					LanguageDirection),
				new CommandItem(
					projectConfiguration,
					new ServerBasedTranslationMemoryWinFormsUI(),
					_projectsProvidersObject,
					StringResources.ServerBasedTM_ProviderName,
					LanguageDirection)
			};
		}

		public ObservableCollection<ICommandItem> GetPluginProviders(IProjectConfiguration projectConfiguration)
		{
			var providers = new ObservableCollection<ICommandItem>();
			var factoriesUi = TranslationProviderService.TranslationProviderFactoriesUI;
			// These types are kept out of the general plug-in loop. The two system TM UIs are
			// already listed elsewhere, and the generic provider UI is placed separately at the
			// front.
			var builtInProviders = new List<System.Type>
			{
				typeof(GenericTranslationProviderWinFormsUi),
				typeof(FileBasedTranslationMemoryWinFormsUI),
				typeof(ServerBasedTranslationMemoryWinFormsUI)
			};
			// A null factory list gives an empty result.
			if (factoriesUi != null)
			{
				// Only the first generic provider UI found is added, ahead of every other plug-in.
				var garletorTmcs = factoriesUi.FirstOrDefault(
					z => z is GenericTranslationProviderWinFormsUi);
				if (garletorTmcs != null)
				{
					providers.Add(
						new CommandItem(
							projectConfiguration, garletorTmcs, _projectsProvidersObject,
							LanguageDirection));
				}

				foreach (var provider in factoriesUi)
				{
					// The exclusion compares exact runtime types, so a subclass of a built-in UI
					// would still be listed; null factories are skipped.
					if (provider != null && !builtInProviders.Contains(provider.GetType()))
					{
						providers.Add(
							new CommandItem(
								projectConfiguration, provider, _projectsProvidersObject,
								LanguageDirection));
					}
				}
			}

			return providers;
		}
	}
}
