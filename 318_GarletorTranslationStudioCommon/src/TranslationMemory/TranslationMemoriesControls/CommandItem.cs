/*
 * Wraps one translation provider's UI factory as a command that lets the user browse for providers
 * and add them to a cascade. Execute builds the language pairs that are configured, then calls the
 * factory's Browse with the default owner window and the shared credential store. Each provider
 * that comes back becomes its own cascade entry. An entry whose URI is already in the cascade
 * produces an information message. Any other entry is published as an AddProvidersEvent through
 * the providers object's event aggregator.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Controls;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Events;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces;
using ICommand = System.Windows.Input.ICommand;
using RelayCommand = Garletor.Platform.UI.Command.RelayCommand;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls
{
	public class CommandItem : ICommandItem
	{
		private readonly IProjectConfiguration _projectConfiguration;
		private readonly ILanguageDirection _languageDirection;
		private readonly IProjectProvidersObject _projectsProvidersObject;

		/// <summary>
		/// Uses the factory's TypeName as the display name; the other constructor lets a caller
		/// supply its own name.
		/// </summary>
		public CommandItem(IProjectConfiguration projectConfiguration, ITranslationProviderWinFormsUI item, IProjectProvidersObject projectsProvidersObject, ILanguageDirection languageDirection)
			: this(projectConfiguration, item, projectsProvidersObject, item.TypeName, languageDirection)
		{
		}

		public CommandItem(IProjectConfiguration projectConfiguration, ITranslationProviderWinFormsUI item, IProjectProvidersObject projectsProvidersObject, string name, ILanguageDirection languageDirection)
		{
			_projectConfiguration = projectConfiguration;
			_languageDirection = languageDirection;
			FactoryUI = item;
			_projectsProvidersObject = projectsProvidersObject;
			// The can-execute delegate returns true, so the command is never disabled by this
			// class.
			Command = new RelayCommand(Execute, () => { return true; });
			Name = name;
		}

		#region ICommandItem implementation

		public string Name { get; }

		/// <summary>
		/// Computed on every read, so it follows whatever FactoryUI currently holds.
		/// </summary>
		public string Description => FactoryUI.TypeDescription;

		public ICommand Command { get; set; }
		public ITranslationProviderWinFormsUI FactoryUI { get; set; }

		public void Execute()
		{
			var languagePairs = GetConfiguredLanguagePairs();
			var credentialStore = _projectsProvidersObject.TranslationProviderService.TranslationProviderCredentialStore;
			var owner = StudioPlatform.Studio.DefaultOwnerWindow;
			// Browse gets an array that is never empty when the providers object is
			// single-language. With MultiLanguage set, it can be empty if the project has no
			// language directions.
			ITranslationProvider[] providers = FactoryUI.Browse(owner, languagePairs.ToArray(), credentialStore);
			UpdateCascadeEntryItems(providers);
		}

		#endregion

		#region Private functions

		private void UpdateCascadeEntryItems(ITranslationProvider[] providers)
		{
			// A null result from Browse adds nothing and shows no message.
			if (providers is null) return;

			foreach (var provider in providers)
			{
				var projectTpItem = new TranslationProviderItem(provider.Uri, provider.SerializeState(), true);
				// Each provider becomes a main entry with an empty list of secondary providers. It
				// is checked and published on its own, so one duplicate does not block the others
				// from the same Browse call.
				var projectCascadeEntryItem = new ProjectCascadeEntryItem(projectTpItem, new List<ITranslationProviderItem>(), false, true, false, 0);
				AddTranslationProviderToEvent(projectCascadeEntryItem);
			}
		}

		private void AddTranslationProviderToEvent(ProjectCascadeEntryItem entry)
		{
			var list = new List<ProjectCascadeEntryItem>();
			// The duplicate check uses the language direction's cascade when one was passed in,
			// and the project configuration's cascade otherwise.
			var cascadeEntryItems = _languageDirection != null? _languageDirection.CascadeItem.CascadeEntryItems : _projectConfiguration.CascadeItem.CascadeEntryItems;
			// Duplicates are matched only by the main provider's URI, using Uri equality.
			var hasAlreadyBeenAdded = cascadeEntryItems.Any(e => e.MainTranslationProviderItem.Uri == entry.MainTranslationProviderItem.Uri);
			if (hasAlreadyBeenAdded)
			{
				// For a provider that is neither file-based nor server-based, the name stays empty
				// and the message gets no suffix.
				var providerName = "";
				if (entry.MainTranslationProviderItem.IsFileBasedTranslationMemory())
				{
					providerName = FileBasedTranslationMemory.GetFileBasedTranslationMemoryName(entry.MainTranslationProviderItem.Uri);
				}
				else
				{
					if (entry.MainTranslationProviderItem.IsServerBasedTranslationMemory())
						providerName = LanguagePlatformUtilities.GetServerBasedTranslationMemoryName(entry.MainTranslationProviderItem.Uri);
				}

				// For example, a memory named Legal adds the suffix " ('Legal')" to the formatted
				// message.
				GlobalServices.MessageService.ShowInformation(string.Format(StringResources.TranslationMemoriesControl_TmOrTpAlreadyAdded, string.IsNullOrEmpty(providerName) ? string.Empty : " ('" + providerName + "')"));
			}
			else
			{
				list.Add(entry);
				// The event carries the providers object's LanguageDirection, not the
				// _languageDirection field used for the duplicate check.
				_projectsProvidersObject.EventAggregator.Publish(new AddProvidersEvent(list, _projectsProvidersObject.LanguageDirection, _projectConfiguration));
			}
		}


		/// <summary>
		/// In multi-language mode this returns one pair per project direction. Otherwise it returns
		/// exactly one pair: source and target when both are set, source with an empty target
		/// culture when only the source is set, or a default LanguagePair.
		/// </summary>
		private List<LanguagePair> GetConfiguredLanguagePairs()
		{
			var languagePairs = new List<LanguagePair>();

			if (_projectsProvidersObject.MultiLanguage)
			{
				foreach (var direction in _projectConfiguration.LanguageDirections)
				{
					languagePairs.Add(new LanguagePair(direction.SourceLanguage.IsoAbbreviation, direction.TargetLanguage.IsoAbbreviation));
				}
			}
			else
			{
				if (_projectsProvidersObject.SourceLanguage != null && _projectsProvidersObject.TargetLanguage != null)
				{
					languagePairs.Add(new LanguagePair(_projectsProvidersObject.SourceLanguage.IsoAbbreviation,
						_projectsProvidersObject.TargetLanguage.IsoAbbreviation));
				}
				else
				{
					if (_projectsProvidersObject.SourceLanguage != null)
					{
						// The target culture code is built from an empty string, so the pair has a
						// source language and no target.
						languagePairs.Add(new LanguagePair((Garletor.Core.Globalization.CultureCode)_projectsProvidersObject.SourceLanguage.IsoAbbreviation, new Garletor.Core.Globalization.CultureCode("")));
					}
					else
					{
						languagePairs.Add(new LanguagePair());
					}
				}
			}
			return languagePairs;
		}


		#endregion
	}
}
