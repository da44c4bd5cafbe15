/*
 * Wizard page where the user picks a translation engine for a new cloud project. OnInit builds the
 * engine provider, the inner user-control view model and the outer TranslationEnginesViewModel,
 * then binds them to the view. PageStatusChanged events from the inner view model drive IsValid.
 * OnShow subscribes to change events on the first display, and it reloads the engines when the
 * page is reached going forward or after a change event was flagged. OnNext and OnFinish validate
 * the selection and save it into the wizard data, and Dispose detaches the handler and releases
 * the view model.
 */
using LCParallelZip;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.LanguageCloud.Common.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Model;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Model.Enum;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.View;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.ViewModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.Edition;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources
{
    public class TranslationResourcesWizardPage : AbstractInternalWizardPage<ILanguageCloudProjectWizardData>
    {
        private readonly TranslationEnginesView _translationEnginesView;
        private TranslationEnginesViewModel _translationEnginesViewModel;
        private readonly ILogger _logger;

        /// <summary>
        /// Permission list passed to the user-control view model in OnInit; it holds only the
        /// project-creation permission.
        /// </summary>
        private readonly List<string> _projectCreationPermission = new List<string>()
        {
            Constants.PermissionCreateProject
        };

        /// <summary>
        /// The view exists from construction, but its view model and DataContext are only set in
        /// OnInit.
        /// </summary>
        public TranslationResourcesWizardPage()
        {
            _translationEnginesView = new TranslationEnginesView();
            _logger =
                StudioPluginManager.Resolve<ILoggerFactory>()
                                   .CreateLogger<TranslationResourcesWizardPage>();
        }

        protected override void OnInit(IWizardPageSite<ILanguageCloudProjectWizardData> site)
        {
            base.OnInit(site);

            // The concrete wizard data type is needed both for ApiClientBuilder and for the outer
            // view model.
            var projectWizardData = site.Data as LanguageCloudProjectWizardData;
            var eventAggregator = GlobalServices.Context.GetService<IEventAggregator>();
            var languageCloudUriHelper = StudioPluginManager.Resolve<ILanguageCloudUriHelper>();

            var translationEnginesProvider =
                new TranslationEngineProvider(projectWizardData.ApiClientBuilder.BuildDefault<ITranslationBFFService, TranslationBFFService>(), _logger);

            var translationEnginesUserControlViewModel =
                new TranslationEnginesUserControlViewModel(translationEnginesProvider, _logger, languageCloudUriHelper, _projectCreationPermission);

            _translationEnginesViewModel =
                new TranslationEnginesViewModel(projectWizardData, eventAggregator, translationEnginesUserControlViewModel);

            // Attached here and removed in Dispose; every status change from the inner view model
            // recomputes IsValid.
            _translationEnginesViewModel.TranslationEnginesUserControlViewModel.PageStatusChanged +=
                UpdatePageStatus;

            _translationEnginesView.DataContext = _translationEnginesViewModel;
            _translationEnginesViewModel.ClearErrors();

            // Finish is disabled when the page is initialized; OnFinish, if reached, takes the
            // same path as OnNext.
            CanFinish = false;
        }

        private void UpdatePageStatus(object sender, System.EventArgs e)
        {
            // The page is valid only when neither the outer nor the inner view model reports
            // errors; the progress header is refreshed afterwards to show the new state.
            IsValid = !_translationEnginesViewModel.HasErrors
                      && !_translationEnginesViewModel.TranslationEnginesUserControlViewModel.HasErrors;
            Site.UpdateProgressHeader();
        }

        public override IWizardControl GetControl()
        {
            return _translationEnginesView;
        }

        public override void OnShow(bool first, bool back)
        {
            // On the first display, leftover errors are cleared and the location, template and
            // language change events are subscribed once; the view model releases these
            // subscriptions in its Dispose.
            if (first)
            {
                _translationEnginesViewModel.ClearErrors();
                _translationEnginesViewModel.SubscribeToChanges();
            }

            // Reloads when arriving going forward, or when coming back after a change event. For
            // example, going back from a later page with no change keeps the loaded engines and
            // the selection. The task is not awaited, so OnShow returns at once, and the flag is
            // reset on the UI thread after the load.
            if (!back || _translationEnginesViewModel.ChangeEventHappened)
            {
                _translationEnginesViewModel.LoadDataAsync().ContinueWith(_ =>
                                                                              {
                                                                                  _translationEnginesViewModel
                                                                                     .ChangeEventHappened = false;
                                                                              },
                                                                          TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        public override bool OnCancel()
        {
            // Because && short-circuits, base.OnCancel runs only when the user answers Yes.
            var dialogResult =
                Site.Wizard.MessageService.AskYesNoQuestion(
                    StringResources.ProjectWizard_ConfirmCancel);
            return dialogResult == Buttons.Yes && base.OnCancel();
        }

        public override bool OnNext()
        {
            // Save runs only after validation passes, so a selected engine is expected by then.
            // Returning false keeps the wizard on this page.
            if (_translationEnginesViewModel.Validate())
            {
                _translationEnginesViewModel.Save();
                return true;
            }

            return false;
        }

        public override bool OnBack()
        {
            // Going back skips validation and saves nothing.
            return true;
        }

        public override bool OnFinish()
        {
            // Finish shares the Next path, so the selection is validated and saved before the
            // wizard finishes.
            return OnNext();
        }

        public override void Dispose()
        {
            // The handler is detached first so that the inner view model no longer calls back into
            // this page.
            _translationEnginesViewModel.TranslationEnginesUserControlViewModel.PageStatusChanged -=
                UpdatePageStatus;
            _translationEnginesViewModel.Dispose();
            _translationEnginesViewModel = null;
        }
    }
}
