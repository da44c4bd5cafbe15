/*
 * Lists the cloud's project templates for the location last announced through
 * LocationChangedEvent, passing the source and target languages given at construction to the
 * provider. It publishes ProjectTemplateChangedEvent when the selection changes. The location id
 * comes only from that subscription, so LoadProjectTemplatesAsync gives an empty list until a
 * location has arrived. Dispose ends the subscription.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.Threading;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Events;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.Common.ViewModels
{
	/// <summary>
	/// The project template picker: lists the cloud's templates of the selected location (for the languages given, when
	/// given) and tells the wizard when the user picks one. A template needing more target languages than the
	/// subscription allows is not taken.
	/// </summary>
	public class ProjectTemplateViewModel : ViewModelBase, IDisposable
	{
		private readonly ILogger _logger;
		private readonly ILCDataProviders _dataProviders;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILanguageCloudUriHelper _uriHelper;
		private readonly ISubscriptionLicense _subscriptionLicense;
		private readonly IMessageService _messageService;
		private readonly IProcessStarter _processStarter;
		private readonly string _sourceLanguage;
		private readonly List<string> _targetLanguages;
		/// <summary>
		/// Holds the subscription; disposing it stops location changes from reaching this instance.
		/// </summary>
		private readonly IDisposable _locationChangedEvent;
		/// <summary>
		/// Null until a LocationChangedEvent arrives; an event with no selected location sets it
		/// back to null.
		/// </summary>
		private string _locationId;

		public ProjectTemplateViewModel(ILogger logger, ILCDataProviders dataProviders, IEventAggregator eventAggregator,
			ILanguageCloudUriHelper uriHelper, IStudioWindow studioWindow, ISubscriptionLicense subscriptionLicense,
			IMessageService messageService, IProcessStarter processStarter, string sourceLanguage, List<string> targetLanguages,
			IEntitlements entitlements, IJoinableTaskFactory joinableTaskFactory)
		{
			_logger = logger;
			_dataProviders = dataProviders;
			_eventAggregator = eventAggregator;
			_uriHelper = uriHelper;
			_subscriptionLicense = subscriptionLicense;
			_messageService = messageService;
			_processStarter = processStarter;
			_sourceLanguage = sourceLanguage;
			_targetLanguages = targetLanguages;
			// Read once here; a null entitlements object hides the link.
			NewItemProjectTemplateVisible = entitlements?.AllowProjectTemplateManagement ?? false;
			NewItemDelegateCommand = new DelegateCommand(() => _processStarter.StartBrowser(_uriHelper.GetLocalizedWebpage("resources/project-templates/new")));
			// The event only stores the id. It neither clears nor reloads templates; that is left
			// to InvalidateSelection and LoadProjectTemplatesAsync.
			_locationChangedEvent = _eventAggregator.GetEvent<LocationChangedEvent>().Subscribe(e => _locationId = e.SelectedLocation?.Id);
		}

		public DelegateCommand NewItemDelegateCommand { get; }

		public bool NewItemProjectTemplateVisible { get; }

		public ObservableCollection<ProjectTemplateModel> ProjectTemplates
		{
			get => Get(() => ProjectTemplates);
			private set => Set(() => ProjectTemplates, value);
		}

		public ProjectTemplateModel SelectedProjectTemplate
		{
			get => Get(() => SelectedProjectTemplate);
			set
			{
				// A value of -1 skips the check. A null license gives null, and comparing a count
				// with null is false, so the template is accepted. With a maximum of 3, a template
				// with 5 target languages is refused.
				var maxTargetLanguages = _subscriptionLicense?.MaxTargetLanguages;
				if (maxTargetLanguages != -1 && value?.TargetLanguages != null && value.TargetLanguages.Count > maxTargetLanguages)
				{
					_messageService.ShowInformation(string.Format(StringResources.OverMaximumNumberOfTargetLanguages, value.Name, maxTargetLanguages));
					// The stored value is unchanged, so this notification makes the bound picker
					// read back the previous template instead of showing the refused one.
					RaisePropertyChanged(nameof(SelectedProjectTemplate));
					return;
				}

				// Set returns false for an equal value, so picking the same template again
				// publishes nothing.
				if (Set(() => SelectedProjectTemplate, value))
				{
					_eventAggregator.Publish(new ProjectTemplateChangedEvent { SelectedProjectTemplate = value });
				}
			}
		}

		public bool IsProjectTemplateUserControlEnabled
		{
			get => Get(() => IsProjectTemplateUserControlEnabled);
			set => Set(() => IsProjectTemplateUserControlEnabled, value);
		}

		/// <summary>
		/// The location changed: its templates are to be listed again.
		/// </summary>
		public void InvalidateSelection()
		{
			// Goes through the setter: null passes the limit check, and a change event with a null
			// template is published when one was selected.
			ProjectTemplates = null;
			SelectedProjectTemplate = null;
		}

		/// <summary>
		/// Lists the templates of the selected location; none without a location.
		/// </summary>
		public async Task LoadProjectTemplatesAsync()
		{
			// With no location the provider is not called, and an empty list is set rather than
			// null.
			if (_locationId == null)
			{
				ProjectTemplates = new ObservableCollection<ProjectTemplateModel>();
				return;
			}

			try
			{
				// On failure the error is only logged, and the previous list stays; it may be null
				// after InvalidateSelection.
				ProjectTemplates = await _dataProviders.ProjectTemplatesProvider.GetProjectTemplates(_locationId, _sourceLanguage, _targetLanguages);
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Error loading project templates");
			}
		}

		public void Dispose()
		{
			_locationChangedEvent.Dispose();
		}
	}
}
