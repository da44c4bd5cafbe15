/*
 * Builds translation-provider cascades for the document's project and target-language direction,
 * one kind for each editor task: translation search, machine translation, concordance search, TM
 * update and an unfiltered cascade. Each public method picks a filter predicate and a sort
 * comparer. CreateCascade turns these into ProjectCascadeSettings through GetCascadeSettings and
 * hands them to a ProjectCascadeFactory that the constructor builds once. The project, the
 * settings and the language pair are read from the document descriptor on every access and are not
 * cached. The update path first builds a cascade to check write permission on file-based and
 * server-based TMs, then builds and returns a second cascade.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;
using Garletor.PublicApiImplementation;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationResourcesApi.TM;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	internal class TranslationProviderCascadeFactory
	{
		/// <summary>
		/// This is the only source of the project, the TM settings and the languages; the
		/// properties at the end of the class read it on every access.
		/// </summary>
		private readonly ITranslatableDocument _document;
		private readonly ProjectCascadeFactory _projectCascadeFactory;
		private readonly ITranslationProviderService _translationProviderService;

		public TranslationProviderCascadeFactory(ITranslatableDocument document,
			ITranslationProviderService translationProviderService,
			IEnumerable<IMultiTmLanguageDirectionFactory> multiTmLanguageDirectionFactories)
		{
			_document = document;

			_translationProviderService = translationProviderService;
			// _document must be assigned before this line runs, because the Project property reads
			// it. Every cascade this class creates goes through this one factory and so shares the
			// provider cache and the credential store.
			_projectCascadeFactory = new ProjectCascadeFactory(_translationProviderService.TranslationProviderCache,
				_translationProviderService.TranslationProviderCredentialStore, Project.ProjectsProvider.Application.ServerEvents, multiTmLanguageDirectionFactories);
		}

		/// <summary>
		/// This is the only overload that passes allowCombinedLanguageDirections through; every
		/// other path passes false.
		/// </summary>
		public ProjectCascade CreateTranslationSearchCascade(bool refreshCache, bool allowCombinedLanguageDirections)
		{
			ProjectCascadeEntryDataFilterFunction
				filter = CreateTranslationSearchCascadeFilterFunction();
			IComparer<ProjectCascadeEntryData> sort = new AlternateProjectMainCascadeEntryDataComparer();

			return CreateCascade(filter, sort, true, refreshCache, allowCombinedLanguageDirections);
		}

		/// <summary>
		/// Machine translation uses the same comparer as translation search, but its filter is
		/// built in CreateMachineTranslationCascadeFilterFunction.
		/// </summary>
		public ProjectCascade CreateMachineTranslationCascade(bool refreshCache)
		{
			 ProjectCascadeEntryDataFilterFunction
				filter = CreateMachineTranslationCascadeFilterFunction();
			IComparer<ProjectCascadeEntryData> sort = new AlternateProjectMainCascadeEntryDataComparer();

			return CreateCascade(filter, sort, true, refreshCache, false);
		}

		/// <summary>
		/// The caller supplies the filter, which replaces the one built from
		/// TranslationMemorySettings.
		/// </summary>
		public ProjectCascade CreateTranslationSearchCascade(ProjectCascadeEntryDataFilterFunction filter, bool refreshCache)
		{
			IComparer<ProjectCascadeEntryData> sort = new AlternateProjectMainCascadeEntryDataComparer();

			return CreateCascade(filter, sort, true, refreshCache, false);
		}

		/// <summary>
		/// Concordance search is the only path that uses ProjectMainCascadeEntryDataComparer
		/// instead of the alternate comparer.
		/// </summary>
		public ProjectCascade CreateConcordanceSearchCascade(bool refreshCache)
		{
			ProjectCascadeEntryDataFilterFunction
				filter = PerformConcordanceSearchDisabled;
			IComparer<ProjectCascadeEntryData> sort = new ProjectMainCascadeEntryDataComparer();

			return CreateCascade(filter, sort, true, refreshCache, false);
		}

		/// <summary>
		/// The order matters: the permission check runs first and may set PerformUpdate to false
		/// and call the callback once for each TM without rights. A fresh cascade is then built and
		/// returned.
		/// </summary>
		public ProjectCascade CreateUpdateCascade(Action<string> showInsufficientPermissions, bool refreshCache)
		{
			CheckPermissionsToUpdate(showInsufficientPermissions, refreshCache);
			return CreateUpdateCascadeWithoutCheckingPermissions(refreshCache);
		}

		private ProjectCascade CreateUpdateCascadeWithoutCheckingPermissions(bool refreshCache)
		{
			ProjectCascadeEntryDataFilterFunction
				filter = CreateUpdateCascadeFilterFunction();
			IComparer<ProjectCascadeEntryData> sort = new
				AlternateProjectMainCascadeEntryDataComparer();

			// This is the only cascade built with readOnly set to false, because it is used to
			// write to TMs.
			return CreateCascade(filter, sort, false, refreshCache, false);
		}

		public ProjectCascade CreateUnfilteredUnsortedCascade(bool refreshCache)
		{
			// A null filter and a null sort are passed straight into the settings.
			return CreateCascade(null, null, true, refreshCache, false);
		}

		private ProjectCascade CreateCascade(ProjectCascadeEntryDataFilterFunction filter,
			IComparer<ProjectCascadeEntryData> sort, bool readOnly, bool refreshCache, bool allowCombinedLanguageDirections = false)
		{
			ProjectCascadeSettings projectCascadeSettings = GetCascadeSettings(filter, sort, readOnly);
			return _projectCascadeFactory.CreateCascade(projectCascadeSettings, refreshCache, allowCombinedLanguageDirections);
		}

		private ProjectCascadeSettings GetCascadeSettings(ProjectCascadeEntryDataFilterFunction filter,
			IComparer<ProjectCascadeEntryData> sort, bool readOnly)
		{
			ProjectCascadeItem
				projectCascadeItem = Project.CascadeItem;
			ILanguageDirection languageDirection = Project.GetLanguageDirection(_document.Descriptor.TargetLanguage);
			ProjectCascadeItem languageDirectionCascadeItem = languageDirection.CascadeItem;
			// The settings combine the project-level cascade item, the cascade item of the target
			// language direction and the current LanguagePair.
			ProjectCascadeSettings projectCascadeSettings = new ProjectCascadeSettings(projectCascadeItem,
				languageDirectionCascadeItem, LanguageDirection);
			projectCascadeSettings.Filter = filter;
			projectCascadeSettings.Sort = sort;
			projectCascadeSettings.ReadOnly = readOnly;
			return projectCascadeSettings;
		}

		private void CheckPermissionsToUpdate(Action<string> showNotSufficientPermissions, bool refreshCache)
		{
			ProjectCascade cascade = CreateUpdateCascadeWithoutCheckingPermissions(refreshCache);

			foreach (ProjectCascadeEntry cascadeEntry in cascade.CascadeEntries)
			{
				FileBasedTranslationMemory fileBasedTranslationMemory =
					cascadeEntry.TranslationProviderLanguageDirection.TranslationProvider as FileBasedTranslationMemory;

				// A file-based TM needs the "tm.writetu" permission only when it is protected, so
				// an unprotected file TM keeps PerformUpdate unchanged.
				if (fileBasedTranslationMemory != null)
				{
					bool userHasPermissionToWriteToTm = TranslationMemoryUtil.HasPermission(fileBasedTranslationMemory,
						_translationProviderService.TranslationProviderCredentialStore, "tm.writetu", false);

					if (fileBasedTranslationMemory.IsProtected && !userHasPermissionToWriteToTm)
					{
						cascadeEntry.ProjectCascadeEntryData.ProjectCascadeEntryItem.PerformUpdate = false;
						showNotSufficientPermissions(fileBasedTranslationMemory.Name);
					}
				}
				else
				{
					ServerBasedTranslationMemory serverBasedTranslationMemory =
						cascadeEntry.TranslationProviderLanguageDirection.TranslationProvider as ServerBasedTranslationMemory;

					// A server-based TM needs the write permission whether or not it is protected.
					// Providers of any other type are left untouched.
					if (serverBasedTranslationMemory != null)
					{
						bool userHasPermissionToWriteToTm = TranslationMemoryUtil.HasPermission(serverBasedTranslationMemory,
							_translationProviderService.TranslationProviderCredentialStore, "tm.writetu", false);

						if (!userHasPermissionToWriteToTm)
						{
							cascadeEntry.ProjectCascadeEntryData.ProjectCascadeEntryItem.PerformUpdate = false;
							showNotSufficientPermissions(serverBasedTranslationMemory.Name);
						}
					}
				}
			}
		}

		private ProjectCascadeEntryDataFilterFunction CreateTranslationSearchCascadeFilterFunction()
		{
			// When this setting is on, the filter tests only PerformNormalSearch. When it is off,
			// the filter also returns true for Main entries that have enabled project TMs.
			if (TranslationMemorySettings.TranslationSearchMainTranslationMemories)
			{
				return PerformNormalSearchDisabled;
			}

			return (entryData => 
				PerformNormalSearchDisabled(entryData) ||
				IsMainTMWithProjectTMs(entryData));
		}

		private ProjectCascadeEntryDataFilterFunction CreateMachineTranslationCascadeFilterFunction()
		{
			if (TranslationMemorySettings.TranslationSearchMainTranslationMemories)
			{
				// On top of the normal-search test, this returns true for every entry whose main
				// provider is not machine translation.
				return (entryData =>
					PerformNormalSearchDisabled(entryData) ||
					!entryData.ProjectCascadeEntryItem.MainTranslationProviderItem.IsMachineTranslation());
			}

			return (entryData =>
				PerformNormalSearchDisabled(entryData) ||
				IsMainTMWithProjectTMs(entryData) ||
				!entryData.ProjectCascadeEntryItem.MainTranslationProviderItem.IsMachineTranslation()
				);
		}

		private bool PerformNormalSearchDisabled(ProjectCascadeEntryData entryData)
		{
			// The result is true when the entry's flag is off. PerformConcordanceSearchDisabled
			// and PerformUpdateDisabled follow the same rule for their own flags.
			return !entryData.ProjectCascadeEntryItem.PerformNormalSearch;
		}

		private bool PerformConcordanceSearchDisabled(ProjectCascadeEntryData entryData)
		{
			return !entryData.ProjectCascadeEntryItem.PerformConcordanceSearch;
		}

		private ProjectCascadeEntryDataFilterFunction CreateUpdateCascadeFilterFunction()
		{
			return entryData =>
				PerformUpdateDisabled(entryData) ||
				IsMainTMWithProjectTMs(entryData);
		}

		private bool PerformUpdateDisabled(ProjectCascadeEntryData entryData)
		{
			return !entryData.ProjectCascadeEntryItem.PerformUpdate;
		}

		private bool IsMainTMWithProjectTMs(ProjectCascadeEntryData entryData)
		{
			// The result is true only for a Main entry that has at least one enabled project
			// provider item. For example, a Main entry with two project items, one of them
			// enabled, gives true. A Main entry with none enabled gives false, and so does any
			// entry that is not Main.
			if (entryData.ProjectCascadeEntryType == ProjectCascadeEntryType.Main &&
				entryData.ProjectCascadeEntryItem.ProjectTranslationProviderItems.Count > 0)
			{
				return entryData.ProjectCascadeEntryItem.ProjectTranslationProviderItems.Any(
					projectTranslationProviderItem =>
						projectTranslationProviderItem.Enabled);
			}

			return false;
		}

		private IProject Project
		{
			get
			{
				return _document.Descriptor.Project;
			}
		}

		private TranslationMemorySettings TranslationMemorySettings
		{
			get
			{
				// The settings group is fetched again on each access, so a change to the settings
				// is seen by the next filter that is created.
				return _document.Descriptor.Settings.GetSettingsGroup<TranslationMemorySettings>();
			}
		}

		public LanguagePair LanguageDirection
		{
			get
			{
				// The target culture is null when the document's target language is not supported.
				return new LanguagePair(
					_document.Descriptor.SourceLanguage.CultureInfo,
					_document.Descriptor.TargetLanguage.IsSupported ? _document.Descriptor.TargetLanguage.CultureInfo : null);
			}
		}
	}
}
