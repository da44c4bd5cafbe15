/*
 * Opens the Language Cloud new-project wizard and cleans up after it closes.
 * ShowLanguageCloudProjectWizardWithLoginVerification runs the pre-show verifier first.
 * ShowLanguageCloudProjectWizard then creates wizard data when none is given, using
 * CreateNewLanguageCloudProjectWizardData to fetch the user's permissions from the Studio BFF
 * service. It builds the page list, adding the pricing model and workflow pages only when the
 * matching entitlement is set. Each new wizard data object receives the presenter's services and a
 * callback that switches to the projects view when the project process completes. The Finished and
 * Canceled handlers unsubscribe both events and dispose the wizard.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.Timers;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.PricingModels;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Summary;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow;
using Garletor.TranslationStudio.Common;
using Garletor.Desktop.Platform.Controls.Exceptions;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard
{
    public class LanguageCloudProjectWizardPresenter : ILanguageCloudProjectWizardPresenter
    {
        private readonly ILanguageCloudProjectWizardPreShowVerifier _preShowVerifier;
        private readonly IViewSwitcher _viewSwitcher;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ISubscriptionLicense _subscriptionLicense;
        private readonly ILanguageCloudUriHelper _uriHelper;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IMessageService _messageService;
        private readonly ILoggerFactory _loggerFactory;
        private readonly ITimerWrapperFactory _timerWrapperFactory;
        private readonly IStudioWindow _studioWindow;
        private readonly IEventAggregator _eventAggregator;
        private readonly ITelemetryService _telemetryService;
        private readonly INotificationShower _notificationShower;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly ILanguageCloudProjectIntegratorBuilder _projectIntegratorBuilder;
        private readonly IProjectManagementService _projectManagementService;

        /// <summary>
        /// Only stores the services; the ones the wizard data needs are forwarded each time
        /// CreateNewLanguageCloudProjectWizardData runs.
        /// </summary>
        public LanguageCloudProjectWizardPresenter(
            ILanguageCloudProjectWizardPreShowVerifier preShowVerifier,
            IViewSwitcher viewSwitcher,
            ILanguageCloudService languageCloudService,
            ISubscriptionLicense subscriptionLicense,
            ILanguageCloudUriHelper uriHelper,
            IApiClientBuilder apiClientBuilder,
            IMessageService messageService,
            ILoggerFactory loggerFactory,
            ITimerWrapperFactory timerWrapperFactory,
            IStudioWindow studioWindow,
            IEventAggregator eventAggregator,
            ITelemetryService telemetryService,
            INotificationShower notificationShower,
            IExceptionHandlingService exceptionHandlingService,
            ILanguageCloudProjectIntegratorBuilder projectIntegratorBuilder,
            IProjectManagementService projectManagementService)
        {
            _preShowVerifier = preShowVerifier;
            _viewSwitcher = viewSwitcher;
            _languageCloudService = languageCloudService;
            _subscriptionLicense = subscriptionLicense;
            _uriHelper = uriHelper;
            _apiClientBuilder = apiClientBuilder;
            _messageService = messageService;
            _loggerFactory = loggerFactory;
            _timerWrapperFactory = timerWrapperFactory;
            _studioWindow = studioWindow;
            _eventAggregator = eventAggregator;
            _telemetryService = telemetryService;
            _notificationShower = notificationShower;
            _exceptionHandlingService = exceptionHandlingService;
            _projectIntegratorBuilder = projectIntegratorBuilder;
            _projectManagementService = projectManagementService;

        }

        /// <summary>
        /// Returns the shown wizard, or null when wizard data could not be created or any step
        /// throws. Exceptions go to the exceptionHandlingService argument, not to the injected
        /// field.
        /// </summary>
        public virtual IWizard<ILanguageCloudProjectWizardData> ShowLanguageCloudProjectWizard
            (IExceptionHandlingService exceptionHandlingService,
            ILanguageCloudProjectWizardData wizardData = null)
        {
            try
            {
                // Callers may pass existing data to show the wizard with it; only null triggers a
                // fresh permission fetch.
                if (wizardData == null)
                {
                    wizardData = CreateNewLanguageCloudProjectWizardData(_languageCloudService, _subscriptionLicense);
                    // Null here means the permission lookup failed and
                    // CreateNewLanguageCloudProjectWizardData has already shown whatever error it
                    // could report, so nothing more is shown.
                    if (wizardData == null)
                    {
                        return null;
                    }
                }

                // Opens at 1000 by 700 and cannot be shrunk below 800 by 600.
                var wizardSettings = new WizardSettings
                {
                    Width = 1000,
                    Height = 700,
                    MinWidth = 800,
                    MinHeight = 600,
                    WizardIcon = ImageResources.ProjectLC.ToImageSource()
                };

                // The General and Translation resources pages are always added first; the optional
                // pages follow and the summary comes last. With both entitlements off, the wizard
                // has three pages: General, Translation resources, Summary.
                var builder = new WizardBuilder<ILanguageCloudProjectWizardData>();
                builder.BuildWizardScreenWithProgressHeader(wizardSettings, false)
                    .AddPage(new WizardPageReference<ILanguageCloudProjectWizardData, GeneralPage>("LCProjectWizardGeneralPage",
                        StringResources.LanguageCloudProjectWizard_GeneralPageName,
                        StringResources.LanguageCloudProjectWizard_GeneralPageDescription,
                        ImageResources.ProjectLC,
                        "LCwiz_ProjectName"))
                    .AddPage(new WizardPageReference<ILanguageCloudProjectWizardData, TranslationResourcesWizardPage>("LanguageCloudProjectWizard_TranslationResourcesPage",
                        StringResources.LanguageCloudProjectWizard_TranslationResourcesPage_Name,
                        StringResources.LanguageCloudProjectWizard_TranslationResourcesPage_Description,
                        TranslationStudio.Common.ImageResources.NewProject,
                        "LCwiz_TranslationEngine"));

                // Entitlements must be non-null here. A passed-in data object without it throws,
                // and the catch below turns that into a null return.
                if (wizardData.Entitlements.AllowPricingModelManagement)
                {
                    builder.AddPage(new WizardPageReference<ILanguageCloudProjectWizardData, PricingModelsWizardPage>("LanguageCloudProjectWizard_PricingModelsPage",
                        StringResources.LanguageCloudProjectWizard_PricingModelsPage_Name,
                        StringResources.LanguageCloudProjectWizard_PricingModelsPage_Description,
                        TranslationStudio.Common.ImageResources.NewProject,
                        "LCwiz_PricingModel"));
                }

                // Checked independently of the pricing flag. With both flags set, the order is
                // General, Translation resources, Pricing models, Workflow, Summary.
                if (wizardData.Entitlements.AllowWorkflowManagement)
                {
                    builder.AddPage(new WizardPageReference<ILanguageCloudProjectWizardData, WorkflowWizardPage>("LanguageCloudProjectWizard_WorkflowPage",
                        StringResources.LanguageCloudProjectWizard_WorkflowPage_Name,
                        StringResources.LanguageCloudProjectWizard_WorkflowPage_Description,
                        TranslationStudio.Common.ImageResources.NewProject,
                        "LCwiz_Workflow"));
                }

                builder.AddPage(new WizardPageReference<ILanguageCloudProjectWizardData, SummaryWizardPage>("LanguageCloudProjectWizard_SummaryPage",
                    StringResources.LanguageCloudProjectWizard_SummaryPage_Name,
                    StringResources.LanguageCloudProjectWizard_SummaryPage_Description,
                    TranslationStudio.Common.ImageResources.NewProject,
                    "LCwiz_Summary"));

                if (wizardData != null)
                {
                    // The wizard is built around the given data object and shown with the active
                    // Studio window as its owner.
                    var wizard = builder.BuildWizard("ProjectWizard", null, wizardData);
                    wizard.Show(StudioPlatform.Studio.ActiveWindow.NativeWindow);
                    // Both handlers detach both events and dispose the wizard, so cleanup runs
                    // whichever way the wizard closes.
                    wizard.Finished += LanguageCloudWizard_Finished;
                    wizard.Canceled += LanguageCloudWizard_Canceled;
                    return wizard;
                }

                return null;
            }
            catch (Exception ex)
            {
                exceptionHandlingService.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Blocks the calling thread until the permissions arrive, then copies five permission
        /// flags into Entitlements. Any failure returns null instead of throwing.
        /// </summary>
        public ILanguageCloudProjectWizardData CreateNewLanguageCloudProjectWizardData(ILanguageCloudService languageCloudService, ISubscriptionLicense subscriptionLicense)
        {
            try
            {
                var studioBff = _apiClientBuilder.BuildDefault<IStudioBFFService, StudioBFFService>();
                // Task.Run starts the async call on a thread-pool thread before Result waits on
                // it, so its continuations do not need the caller's synchronization context.
                var permissionsTask = Task.Run(() => studioBff.GetPermissionsAsync());
                var permissions = permissionsTask.Result;

                // Every service passed here is the presenter's own injected instance. The
                // ProcessCompleted delegate points back to this presenter's handler.
                return new LanguageCloudProjectWizardData(
                    _uriHelper,
                    _timerWrapperFactory,
                    _studioWindow,
                    _eventAggregator,
                    _telemetryService,
                    _notificationShower,
                    _messageService,
                    _exceptionHandlingService,
                    _projectManagementService,
                    _projectIntegratorBuilder)
                {
                    SubscriptionLicense = subscriptionLicense,
                    ApiClientBuilder = _apiClientBuilder,
                    LanguageCloudWizard_ProcessCompleted = LanguageCloudWizard_ProcessCompleted,
                    Entitlements = new Entitlements
                    {
                        AllowPricingModelManagement = permissions.AllowPricingModelManagement,
                        AllowWorkflowManagement = permissions.AllowWorkflowManagement,
                        AllowCustomerManagement = permissions.AllowCustomerManagement,
                        AllowCustomerQuoting = permissions.AllowCustomerQuoting,
                        AllowProjectTemplateManagement = permissions.AllowProjectTemplateManagement
                    },
                };
            }
            catch (Exception ex)
            {
                // An exception thrown through Result arrives wrapped in an AggregateException;
                // CloudExceptionParser decides whether it maps to a cloud error.
                var cloudExceptionParser = new CloudExceptionParser(_loggerFactory.CreateLogger<CloudExceptionParser>());
                var cloudError = cloudExceptionParser.GetError(ex);
                // Only a recognised cloud error shows the entitlement message. Any other failure
                // returns null without a message, and the caller then shows no wizard.
                if (cloudError != null)
                {
                    _messageService.ShowError(StringResources.ProjectCreation_EntitlementError);
                }
                return null;
            }
        }

        /// <summary>
        /// True means only that the verifier passed and showing was attempted. It stays true even
        /// when ShowLanguageCloudProjectWizard returned null.
        /// </summary>
        public bool ShowLanguageCloudProjectWizardWithLoginVerification(IExceptionHandlingService exceptionHandlingService)
        {
            if (_preShowVerifier.Verify())
            {
                ShowLanguageCloudProjectWizard(exceptionHandlingService);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Detaching both events removes the wizard's references to this presenter before disposal.
        /// Cancelling does not switch views.
        /// </summary>
        private void LanguageCloudWizard_Canceled(object sender, EventArgs e)
        {
            var wizard = (IWizard<ILanguageCloudProjectWizardData>)sender;
            wizard.Finished -= LanguageCloudWizard_Finished;
            wizard.Canceled -= LanguageCloudWizard_Canceled;
            wizard.Dispose();
        }

        /// <summary>
        /// Same cleanup as cancel, followed by a switch to the projects view.
        /// LanguageCloudWizard_ProcessCompleted asks for the same switch when the project process
        /// completes, so the switch can be requested twice.
        /// </summary>
        private void LanguageCloudWizard_Finished(object sender, EventArgs e)
        {
            var wizard = (IWizard<ILanguageCloudProjectWizardData>)sender;
            wizard.Finished -= LanguageCloudWizard_Finished;
            wizard.Canceled -= LanguageCloudWizard_Canceled;
            wizard.Dispose();
            _viewSwitcher.TrySwitchToProjectsView();
        }

        /// <summary>
        /// Passed to each wizard data object as its completion callback. The project argument is
        /// ignored; only the view switch happens.
        /// </summary>
        private void LanguageCloudWizard_ProcessCompleted(IProject project)
        {
            _viewSwitcher.TrySwitchToProjectsView();
        }
    }
}
