/*
 * Hosts the pricing-model step of the cloud project wizard. OnInit wires a pricing provider,
 * logger, event aggregator, URI helper, entitlements and process starter into a child view model,
 * then wraps it in PricingModelsViewModel as the view's DataContext. The child's PageStatusChanged
 * event drives the page's IsValid flag and progress header. On first show the page subscribes to
 * wizard change events, and it reloads pricing models unless the user is coming back and nothing
 * changed. Next and Finish validate and then store the chosen model in the shared wizard data.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.LanguageCloud.Common.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.PricingModels.View;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.PricingModels.ViewModel;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Resources;
using Garletor.TranslationStudio.LanguageCloud.Notifications;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.PricingModels
{
    public class PricingModelsWizardPage : AbstractInternalWizardPage<ILanguageCloudProjectWizardData>
    {
        private readonly PricingModelsView _pricingModelsView;
        private PricingModelsViewModel _pricingModelsViewModel;
        private readonly ILoggerFactory _loggerFactory;

        public PricingModelsWizardPage()
        {
            _pricingModelsView = new PricingModelsView();
            _loggerFactory = StudioPluginManager.Resolve<ILoggerFactory>();
        }

        /// <summary>
        /// The view models are only created when the site data is the concrete
        /// LanguageCloudProjectWizardData, since the child needs its API client builder and
        /// entitlements.
        /// </summary>
        protected override void OnInit(IWizardPageSite<ILanguageCloudProjectWizardData> site)
        {
            base.OnInit(site);
            if (Site.Data is LanguageCloudProjectWizardData projectWizardData)
            {
                var uriHelper = StudioPluginManager.Resolve<ILanguageCloudUriHelper>();
                var studioBffService = projectWizardData.ApiClientBuilder.BuildDefault<IStudioBFFService, StudioBFFService>();
                var pricingProvider = new PricingProvider(studioBffService);
                var eventAggregator = GlobalServices.Context.GetService<IEventAggregator>();
                var entitlements = projectWizardData.Entitlements;
                var processStarter = new ProcessStarter();
                var pricingModelUserControlViewModel = new PricingModelUserControlViewModel(
                    pricingProvider,
                    _loggerFactory.CreateLogger<PricingModelUserControlViewModel>(),
                    eventAggregator,
                    uriHelper,
                    entitlements,
                    processStarter);

                _pricingModelsViewModel = new PricingModelsViewModel(
                    projectWizardData,
                    eventAggregator,
                    pricingModelUserControlViewModel);

                // This handler is detached in Dispose, before the view model is disposed.
                _pricingModelsViewModel.PricingModelUserControlViewModel.PageStatusChanged += UpdatePageStatus;
                _pricingModelsView.DataContext = _pricingModelsViewModel;
                _pricingModelsViewModel.ClearErrors();
                // Finishing from this page is disabled from the start; only Next moves forward.
                CanFinish = false;
            }
        }

        public override IWizardControl GetControl()
        {
            return _pricingModelsView;
        }

        /// <summary>
        /// The first show clears errors and starts the event subscriptions. A later back navigation
        /// skips the reload unless a location, language or template event has set
        /// ChangeEventHappened since the last load.
        /// </summary>
        public override void OnShow(bool first, bool back)
        {
            if (first)
            {
                _pricingModelsViewModel.ClearErrors();
                _pricingModelsViewModel.SubscribeToChanges();
            }

            if (back && !_pricingModelsViewModel.ChangeEventHappened)
            {
                return;
            }
            
            // The flag is reset in a continuation on the UI synchronization context after loading
            // ends, whatever the task's outcome, so a change during loading is cleared too.
            _pricingModelsViewModel.LoadPricingModelsAsync().ContinueWith(_ =>
            {
                _pricingModelsViewModel.ChangeEventHappened = false;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        public override bool OnCancel()
        {
            // The && short-circuits, so base.OnCancel only runs after the user answers Yes.
            return Site.Wizard.MessageService.AskYesNoQuestion(StringResources.ProjectWizard_ConfirmCancel) == Buttons.Yes
                   && base.OnCancel();
        }

        public override bool OnNext()
        {
            // An invalid page blocks navigation and leaves the wizard data untouched.
            if (!_pricingModelsViewModel.Validate())
            {
                return false;
            }

            _pricingModelsViewModel.Save();

            return true;
        }

        public override bool OnBack()
        {
            return true;
        }

        public override bool OnFinish()
        {
            // Finish uses the same validate-and-save path as Next.
            return OnNext();
        }

        public override void Dispose()
        {
            _pricingModelsViewModel.PricingModelUserControlViewModel.PageStatusChanged -= UpdatePageStatus;
            _pricingModelsViewModel.Dispose();
            _pricingModelsViewModel = null;            
        }

        private void UpdatePageStatus(object sender, EventArgs e)
        {
            // The page is valid only when neither the outer nor the child view model reports
            // errors. The header is refreshed afterwards so progress reflects the new state.
            IsValid = !_pricingModelsViewModel.HasErrors && !_pricingModelsViewModel.PricingModelUserControlViewModel.HasErrors;
            Site.UpdateProgressHeader();
        }
    }
}
