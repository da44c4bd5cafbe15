/*
 * Builds and hosts the general page of the cloud project wizard. GeneralPage wraps a WPF view, and
 * the base class obtains the view model through BuildViewModel. The page attaches that view model
 * as the view's DataContext only on the view's first Loaded event. GeneralPageViewModelBuilder
 * assembles the view model from the wizard data, user settings, editor preferences and services
 * resolved from the plugin manager. It also wires some objects into more than one child view
 * model: the dispatcher, the data providers, the process starter and the event aggregator.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Services.Licensing;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using static Garletor.Desktop.Platform.StudioPlatform;
using Garletor.Desktop.Platform.Threading;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.Interfaces.Threading;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.FlagsControls;
using Garletor.Platform.UI.FlagsControls.SelectAware;
using Garletor.Platform.UI.Interfaces;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Service;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.ViewModel;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Common.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.Common.Entitlement;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Commands;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.FilesJob;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Service;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.View;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.ViewModel;
using Garletor.TranslationStudio.LanguageCloud.Notifications;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General
{
	/// <summary>
	/// Page whose control is a GeneralPageView; the base class builds the view model, and this
	/// class binds it when the view first loads.
	/// </summary>
	class GeneralPage : AbstractWPFWizardPage<ILanguageCloudProjectWizardData>
	{
        private readonly GeneralPageView _view;
        /// <summary>
        /// WPF can raise Loaded again when the element re-enters the visual tree, so this flag
        /// keeps the one-time setup from repeating.
        /// </summary>
        private bool _isFirstTimeLoad = true;
        
		public GeneralPage()
		{
			_view = new GeneralPageView();
            // Subscribed before SetControl hands the view to the wizard, so the first Loaded event
            // is not missed.
            _view.Loaded += View_Loaded;
            SetControl(_view);
		}

		/// <summary>
		/// Runs on every show, first visit or back navigation alike, so the title and icon are
		/// reset each time.
		/// </summary>
		public override void OnShow(bool first, bool back)
		{
            Site.Wizard.TitleIcon = ImageResources.ProjectLC;
            Site.Wizard.Title = StringResources.LCWizard_Title;
		}

		protected override IWizardPageViewModel BuildViewModel(IWizardPageSite<ILanguageCloudProjectWizardData> site)
		{
		    return new GeneralPageViewModelBuilder().Build(site.Data);
		}

        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isFirstTimeLoad)
            {
                // ViewLoaded runs before the view model becomes the DataContext, so bindings
                // attach only after it has finished.
                ViewLoaded();
                _view.DataContext = ViewModel;
                _isFirstTimeLoad = false;
            }
        }

        public override void Dispose()
        {
            ViewModel.Dispose();
            // Unhooking the handler drops the page's subscription to the view's event.
            _view.Loaded -= View_Loaded;
        }
    }

    /// <summary>
    /// Creates every collaborator of GeneralPageViewModel in dependency order and returns the
    /// finished view model.
    /// </summary>
    public class GeneralPageViewModelBuilder
    {
        public IWizardPageViewModel Build(IWizardData wizardData)
        {
            // Callers must pass LanguageCloudProjectWizardData; any other type leaves this null,
            // and the later SubscriptionLicense access then throws.
            var languageCloudProjectWizardData = wizardData as LanguageCloudProjectWizardData;
            // The stored language codes are parsed into a single RecentlyUsedLanguages instance,
            // which both flag lists and the custom languages view model share.
            var recentlyUsedLanguageCodes = new RecentlyUsedLanguagesSettings(GlobalServices.UserSettingsService).RecentlyUsedLanguagesCodes;
            var recentlyUsedLanguages = RecentlyUsedLanguages.FromString(recentlyUsedLanguageCodes);
            IDefaultFilterManagerProvider filterManagerProvider = StudioPluginManager.Resolve<IDefaultFilterManagerProvider>();
            
            IEditorPreferences editorPreferences = StudioPluginManager.Resolve<IEditorPreferences>();
            IEventAggregator eventAggregator = GlobalServices.Context.GetService<IEventAggregator>();

            // One dispatcher bound to the active window is shared by the files language service
            // and the file management view model.
            DispatcherService dispatcherService =
                new DispatcherService(Studio.ActiveWindow);

            // The editor's default source and target languages are passed on as the languages the
            // page should preselect.
            var desiredSourceLanguage =
                editorPreferences.TranslatableDocumentEditorSettings.DefaultSourceLanguage;

            var desiredTargetLanguage =
                editorPreferences.TranslatableDocumentEditorSettings.DefaultTargetLanguage;

            var selLanguagesList = new SelectableSupportedFlagsList(recentlyUsedLanguages);

			var customLanguagesViewModel = new LanguageCloudCustomLanguagesViewModel(StudioPluginManager.Resolve<IStudioLicense>(),
                languageCloudProjectWizardData.SubscriptionLicense, recentlyUsedLanguages, selLanguagesList, eventAggregator, true);
            var supportedFlagsList = new SupportedFlagsList(recentlyUsedLanguages);
            // The target selection starts empty, so no target language is chosen until the user
            // picks one.
            customLanguagesViewModel.SetSelectedTargetLanguages(new List<Language>());

            var logger = StudioPluginManager.Resolve<Microsoft.Extensions.Logging.ILogger<GeneralPage>>();
            var cloudExceptionParser = new BestMatchServiceStudioIntegration.Common.CloudExceptionParser(logger);
            var messageService = StudioPluginManager.Resolve<IMessageService>();

            // These data providers are reused by the location, template and general view models,
            // so all three talk to the cloud through the same clients.
            var dataProviders = new LCDataProvidersBuilder()
                                       .Build(languageCloudProjectWizardData.ApiClientBuilder, cloudExceptionParser, messageService);

            var filesJobRequest = new FilesScanJobRequest(filterManagerProvider.DefaultFilterManager);
            // The subscription's target language limit becomes the cap handed to
            // FilesLanguageService.
            var maxTargetLangCount =
                languageCloudProjectWizardData.SubscriptionLicense.MaxTargetLanguages
                .Value;

            var filesLanguageService = new FilesLanguageService(dispatcherService, filesJobRequest, maxTargetLangCount);

            // The view model is created first because both commands need it in their constructors;
            // they are then attached through its properties.
            var fileManagementControlViewModel = new FileManagementControlViewModel(eventAggregator, filesLanguageService, dispatcherService, messageService);
            
            var dragAndDrop = new DragAndDropCommand(fileManagementControlViewModel, true);
            var fileBrowser = new FilesBrowser(Studio.ActiveWindow.NativeWindow);
            var addFilesCommand = new AddFilesCommand(fileManagementControlViewModel, fileBrowser);
            fileManagementControlViewModel.AddFileCommand = addFilesCommand;
            fileManagementControlViewModel.DragDropCommand = dragAndDrop;
            
            var languageCloudUriHelper = StudioPluginManager.Resolve<BestMatchServiceStudioIntegration.Common.ILanguageCloudUriHelper>();
            var dateTimeService = new Desktop.Platform.Implementation.DateTimeNowWrapper();
            var deadlineViewModel = new Common.ViewModels.DateTimeEditorViewModel(dateTimeService);
            var processStarter = new ProcessStarter();
            // Only the create-project permission is required, and the dictionary maps it to the
            // message the location view model shows when the check fails.
            var requiredPermissions = new List<string> { Constants.PermissionCreateProject };
            var validationPermissions = new Dictionary<string, string>
            {
                {Constants.PermissionCreateProject, StringResources.GeneralPage_LocationProjectCreationPermissionValidation}
            };
            var locationViewModel = new LocationViewModel(dataProviders, languageCloudProjectWizardData.Entitlements, languageCloudUriHelper, eventAggregator, logger, processStarter, requiredPermissions, validationPermissions);
            var templateSelectionViewModel = new ProjectTemplateViewModel(logger,
                dataProviders,
                eventAggregator,
                languageCloudUriHelper,
                Studio.ActiveWindow,
                languageCloudProjectWizardData.SubscriptionLicense,
                messageService,
                processStarter,
                null,
                null,
                languageCloudProjectWizardData.Entitlements,
                StudioPluginManager.Resolve<IJoinableTaskFactory>());
            // One ProcessStarter and one event aggregator instance are handed to the location,
            // template and general view models alike.
            return new GeneralPageViewModel(languageCloudProjectWizardData, customLanguagesViewModel, supportedFlagsList,
                                            new LanguageFilterService(), desiredSourceLanguage, desiredTargetLanguage, dataProviders, fileManagementControlViewModel, processStarter, logger, eventAggregator, languageCloudUriHelper, deadlineViewModel, locationViewModel,
                                            templateSelectionViewModel);
        }
    }
}
