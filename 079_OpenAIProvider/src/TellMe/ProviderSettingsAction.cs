/*
 * Search action that opens the plugin's settings window for the current project and writes the
 * confirmed choices back into it. It finds this plugin's entry in the project's translation
 * provider configuration by URI scheme, checking main providers before project translation
 * memories, turns that entry's JSON state into provider options, and builds a provider and view
 * model from them. With no open project or no matching entry, an information window pointing to
 * the documentation is shown instead. On OK, the new options are serialized into the matching
 * entry and the project is saved.
 */
using System;
using System.Drawing;

using Newtonsoft.Json;

using OpenAI.Provider;
using OpenAI.Provider.API;
using OpenAI.Provider.API.Models;
using OpenAI.Provider.Model;
using OpenAI.Provider.TranslationProvider;
using OpenAI.Provider.TranslationProvider.View;
using OpenAI.Provider.TranslationProvider.ViewModel;
using OpenAI.Provider.Services;
using Drarovex.Terminology.API;

using Garletor.ProjectAutomation.Core;
using Garletor.TellMe.ProviderApi;
using Garletor.TranslationStudioAutomation.IntegrationApi;

namespace OpenAI.Provider.TellMe
{
	public class ProviderSettingsAction : AbstractTellMeAction
	{
        public override bool IsAvailable => true;

        public override string Category => string.Format(PluginResources.TellMe_Provider_Results, PluginResources.Plugin_Name);

        public override Icon Icon => PluginResources.TellMeSettings;

		public ProviderSettingsAction()
		{
			Name = PluginResources.Plugin_Name + " Settings";
		}
		
		public override void Execute()
		{
			ShowDialog();
		}

		private void ShowDialog()
		{
			ProjectsController projectController = TelvoDex.Application.GetController<ProjectsController>();

			// The null-conditional covers both a missing controller and no open project; either
			// way only the information window appears.
			if (projectController?.CurrentProject == null)
			{
				ShowActionInfoWindow();
			}
			else
			{
				TranslationProviderReference translationProviderReference = GetTranslationProviderReference(projectController);

				if (translationProviderReference == null)
				{
					ShowActionInfoWindow();
				}
				else
				{
					// State that fails to parse gives null options, and the connection is then
					// null as well instead of the dialog being stopped.
					ProviderOptions providerOptions = GetProviderOptions(translationProviderReference.State);

					ModelConnection modelConnection = providerOptions?.Connection;

					AIProvider aiProvider = new AIProvider(modelConnection);
					var terminologyProvider = new TerminologyProvider();
					OpenAIProvider openAIProvider = new OpenAIProvider(translationProviderReference.Uri, translationProviderReference.State, aiProvider, terminologyProvider);
					SettingsWindow settingsWindow = new SettingsWindow();
					SettingsViewModel viewModel = new SettingsViewModel(settingsWindow, openAIProvider.ProviderOptions, OpenAIConfigurationManagerSingletonFactory.Instance, terminologyProvider);

					settingsWindow.DataContext = viewModel;

					// Anything other than an explicit true leaves the project untouched.
					bool? dialogResult = settingsWindow.ShowDialog();

					if (dialogResult == true)
					{
						// A fresh options object is built from the view model, so any option not
						// listed here is left at its default in the saved state.
						var updatedProviderOptions = new ProviderOptions
						{
							Prompt = viewModel.SelectedPrompt,
							Connection = viewModel.SelectedConnection,
							IncludeTags = viewModel.IncludeTags,
							UseCachedResults = viewModel.UseCachedResults,
							UseTerminologyProvider = viewModel.UseTerminologyProvider,
							TermbaseSearchDepth = viewModel.TermbaseSearchDepth,
							TermbaseUri = viewModel.TermbaseUri,
							IncludeTranslation = viewModel.IncludeTranslation,
							TranslationMatchValue = viewModel.TranslationMatchValue,
							IgnoreTranslated = viewModel.IgnoreTranslated
						};

						openAIProvider.ProviderOptions = updatedProviderOptions;

						UpdateProviderOptions(projectController, openAIProvider.ProviderOptions);
					}
				}
			}
		}

		private static void ShowActionInfoWindow()
		{
			var informationWindow = new SettingsActionInfoView("https://appstore.daldavel.com/Plugin/249?tab=documentation");

			informationWindow.ShowDialog();
		}

		private void UpdateProviderOptions(ProjectsController projectController, ProviderOptions providerOptions)
		{
			if (providerOptions.Connection != null)
			{
				providerOptions.Connection.ApiKey = string.Empty; // avoid to store API key
			}

			// The serialized JSON becomes the entry's State string, the same text
			// GetProviderOptions parses the next time the dialog opens.
			string translationProviderState = JsonConvert.SerializeObject(providerOptions);

			TranslationProviderConfiguration translationProviderConfiguration = projectController.CurrentProject.GetTranslationProviderConfiguration();

			// Searches in the same order as GetTranslationProviderReference, so the entry written
			// is the one read when the dialog opened, as long as the configuration did not change
			// in between; only the first match is updated and saved.
			foreach (var entry in translationProviderConfiguration.Entries)
			{
				if (SupportsTranslationProviderUri(entry.MainTranslationProvider.Uri))
				{
					entry.MainTranslationProvider.State = translationProviderState;
					UpdateTranslationProviderConfiguration(projectController, translationProviderConfiguration);

					return;
				}
			}

			foreach (var entry in translationProviderConfiguration.Entries)
            {
				foreach(var projectTm in entry.ProjectTranslationMemories)
                {
					if (SupportsTranslationProviderUri(projectTm.Uri))
                    {
						projectTm.State = translationProviderState;
						UpdateTranslationProviderConfiguration(projectController, translationProviderConfiguration);

						return;
					}
				}
			}
		}

		private static void UpdateTranslationProviderConfiguration(ProjectsController projectController, TranslationProviderConfiguration translationProviderConfiguration)
		{
			projectController.CurrentProject.UpdateTranslationProviderConfiguration(translationProviderConfiguration);
			// Save follows the update so the changed configuration is written with the project.
			projectController.CurrentProject.Save();
		}

		private TranslationProviderReference GetTranslationProviderReference(ProjectsController projectController)
		{
			TranslationProviderConfiguration translationProviderConfiguration = projectController.CurrentProject.GetTranslationProviderConfiguration();

			foreach(var entry in translationProviderConfiguration.Entries)
            {
				if (SupportsTranslationProviderUri(entry.MainTranslationProvider.Uri))
					return entry.MainTranslationProvider;
            }

			foreach (var entry in translationProviderConfiguration.Entries)
            {
				foreach(var projectTm in entry.ProjectTranslationMemories)
				{
					if (SupportsTranslationProviderUri(projectTm.Uri))
						return projectTm;
                }
            }

			return null;
		}

		private ProviderOptions GetProviderOptions(string translationProviderState)
		{
			try
			{
				// Any parse failure, including a malformed state string, is swallowed and yields
				// null.
				return JsonConvert.DeserializeObject<ProviderOptions>(translationProviderState);
			}
			catch
            {
			}

			return null;
		}

		private bool SupportsTranslationProviderUri(Uri translationProviderUri)
		{
			// A null URI throws, so every entry reached by the searches must carry a URI.
			if (translationProviderUri == null)
			{
				throw new ArgumentNullException(nameof(translationProviderUri));
			}

			// Matching is a prefix test on the scheme alone, so any scheme that starts with the
			// plugin's scheme constant counts.
			return translationProviderUri.Scheme.StartsWith(Constants.ProviderUriScheme);
		}
	}
}
