/*
 * Creates a new file-based translation memory through the management service and announces it as
 * an enabled cascade entry by publishing an AddProvidersEvent on the shared event aggregator. The
 * language pair handed to creation depends on two things: whether the shared provider object is in
 * multi-language mode, and whether an open document has a non-empty direction filter. In
 * single-language mode LanguageDirection is dereferenced during Execute, so it has to be assigned
 * beforehand.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Events;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Commands
{
	/// <summary>
	/// Its only state is the shared provider object and the direction assigned through
	/// ILanguageDirectionAware, and that direction is also forwarded in the published event.
	/// </summary>
	public class CreateFileBasedTmCommand : ILanguageDirectionAware, ICommand
	{
		private readonly IProjectProvidersObject _projectsProvidersObject;

		public CreateFileBasedTmCommand(IProjectProvidersObject projectsProvidersObject)
		{
			_projectsProvidersObject = projectsProvidersObject;
		}

		public ILanguageDirection LanguageDirection { get; set; }

		public event EventHandler CanExecuteChanged;

		/// <summary>
		/// Always returns true, so the command is enabled regardless of parameter or current state.
		/// </summary>
		public bool CanExecute(object parameter)
		{
			return true;
		}

		/// <summary>
		/// The parameter is ignored; every input comes from the shared provider object and
		/// LanguageDirection.
		/// </summary>
		public void Execute(object parameter)
		{
			CreateFileBasedTmOption();
		}

		private void CreateFileBasedTmOption()
		{
			// Stays null when the service returns null, and the final check then publishes
			// nothing.
			Api.TranslationMemoryManager.ITranslationMemoryManagementObject tmObject = null;
			if (_projectsProvidersObject.MultiLanguage)
			{
				// With an open document and at least one filter entry, only the first filtered
				// direction is used. The ?. makes a null filter compare as false, which sends it
				// to the else branch. Language changes are allowed only when both source and
				// target may change.
				if (_projectsProvidersObject.OpenDocument
				    && _projectsProvidersObject.LanguageDirectionsFilter?.Count() > 0)
				{
					tmObject = _projectsProvidersObject.TranslationMemoryManagementService
						.CreateTranslationMemory(
							_projectsProvidersObject.LanguageDirectionsFilter.First().SourceCulture,
							_projectsProvidersObject.LanguageDirectionsFilter.First().TargetCulture,
							_projectsProvidersObject.CanChangeSourceLanguage &&
							_projectsProvidersObject.CanChangeTargetLanguage,
							_projectsProvidersObject.AllowOverwrite);
				}
				else
				{
					// Otherwise the TM is created for every language direction configured in the
					// project.
					tmObject = _projectsProvidersObject.TranslationMemoryManagementService.CreateTranslationMemory(
						_projectsProvidersObject.ProjectConfiguration.LanguageDirections,
						_projectsProvidersObject.AllowOverwrite);
				}
			}
			else
			{
				// In single-language mode a null or invalid target language is passed as a null
				// target culture instead of being dereferenced.
				tmObject = _projectsProvidersObject.TranslationMemoryManagementService.CreateTranslationMemory(
					LanguageDirection.SourceLanguage.CultureInfo,
					Core.Globalization.LanguageBase.IsNullOrInvalid(LanguageDirection.TargetLanguage)
						? null
						: LanguageDirection.TargetLanguage.CultureInfo,
					_projectsProvidersObject.CanChangeSourceLanguage &&
					_projectsProvidersObject.CanChangeTargetLanguage,
					_projectsProvidersObject.AllowOverwrite);
			}

			if (tmObject != null)
			{
				// Wraps the created TM as a provider item built from its URI and serialized state.
				var translationProviderItem = new TranslationProviderItem(
					tmObject.TranslationMemory.Uri, tmObject.TranslationMemory.SerializeState(), true);

				var translationProviders = new System.Collections.Generic.List<ITranslationProviderItem>();

				// The entry gets an empty list of additional project provider items, so the new TM
				// is its only provider.
				var cascadeEntryItem = new ProjectCascadeEntryItem(translationProviderItem, translationProviders, true,
					true, true, 0);

				// Subscribers receive a one-element list together with the current
				// LanguageDirection and project configuration.
				_projectsProvidersObject.EventAggregator.Publish(new AddProvidersEvent(
					new System.Collections.Generic.List<ProjectCascadeEntryItem> { cascadeEntryItem }, LanguageDirection,
					_projectsProvidersObject.ProjectConfiguration));
			}
		}

		/// <summary>
		/// Raises CanExecuteChanged; when no handler is attached, nothing is invoked.
		/// </summary>
		protected virtual void OnCanExecuteChanged()
		{
			CanExecuteChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
