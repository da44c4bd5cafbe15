/*
 * Wizard page for the workflow step of a new Language Cloud project. OnInit wires a
 * WorkflowProvider over the Studio BFF client into a WorkflowUserControlViewModel and a
 * WorkflowViewModel, and binds the latter to the view. OnShow loads data and OnNext validates and
 * saves into the wizard data. UpdatePageStatus recalculates validity whenever the inner view model
 * reports a status change. The view model exists only between OnInit and Dispose, so the other
 * overrides rely on OnInit having run first.
 */
using System;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.LanguageCloud.Common.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Converters;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.View;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.ViewModel;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow
{
    public class WorkflowWizardPage : AbstractInternalWizardPage<ILanguageCloudProjectWizardData>
    {
        private readonly WorkflowView _workflowView;
        /// <summary>
        /// Not readonly because Dispose clears it; it is created in OnInit.
        /// </summary>
        private WorkflowViewModel _workflowViewModel;
        private readonly ILogger _logger;

        public WorkflowWizardPage()
        {
            _workflowView = new WorkflowView();
            // This logger is later handed to WorkflowUserControlViewModel in OnInit.
            _logger = StudioPluginManager.Resolve<ILoggerFactory>().CreateLogger<WorkflowWizardPage>();
        }
        public override IWizardControl GetControl()
        {
            return _workflowView;
        }

        /// <summary>
        /// Save runs only after Validate passes; returning false keeps the wizard on this page and
        /// nothing is written to the wizard data.
        /// </summary>
        public override bool OnNext()
        {
            if (_workflowViewModel.Validate())
            {
                _workflowViewModel.Save();
                return true;
            }
            return false;
        }

        /// <summary>
        /// When the user clicks cancel we show a confirmation message and if they click yes we cancel the wizard, else we stay where we are
        /// </summary>
        public override bool OnCancel()
        {
            // Show a confirmation MessageBox for cancel.
            if (Site.Wizard.MessageService.AskYesNoQuestion(StringResources.ProjectWizard_ConfirmCancel) != Buttons.Yes)
                return false;

            return base.OnCancel();
        }

        /// <summary>
        /// Unsubscribing before disposing stops UpdatePageStatus from running against a disposed or
        /// cleared view model.
        /// </summary>
        public override void Dispose()
        {
            _workflowViewModel.WorkflowUserControlViewModel.PageStatusChanged -= UpdatePageStatus;
            _workflowViewModel.Dispose();
            _workflowViewModel = null;
        }

        public override void OnShow(bool first, bool back)
        {
            // Errors are cleared and change tracking starts only on the first display, so later
            // visits do not subscribe again.
            if (first)
            {
                _workflowViewModel.ClearErrors();
                _workflowViewModel.SubscribeToChanges();
            }
            // Data reloads when the page is reached going forward, or when it is reached with Back
            // after a change was flagged. ChangeEventHappened is reset on the UI context once the
            // load ends, whether it succeeded or failed.
            if ((!back || _workflowViewModel.ChangeEventHappened) )
            {
                _ = _workflowViewModel.LoadDataAsync().ContinueWith(_ =>
                {
                    _workflowViewModel.ChangeEventHappened = false;
                }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        protected override void OnInit(IWizardPageSite<ILanguageCloudProjectWizardData> site)
        {
            base.OnInit(site);
            // Cast to the concrete class, whose ApiClientBuilder supplies the Studio BFF client
            // below.
            var data = Site.Data as LanguageCloudProjectWizardData;
            var eventAggregator = GlobalServices.Context.GetService<IEventAggregator>();
            var uriHelper = StudioPluginManager.Resolve<ILanguageCloudUriHelper>();
            var workflowProvider = new WorkflowProvider(data.ApiClientBuilder.BuildDefault<ApiClientSdk.StudioBFF.IStudioBFFService, ApiClientSdk.StudioBFF.StudioBFFService>(), new WorkflowConverter(new WorkflowConverterHelper()));
            var workflowUserControlViewModel = new WorkflowUserControlViewModel(workflowProvider, data.Entitlements, _logger, uriHelper);
            _workflowViewModel = new WorkflowViewModel(data, eventAggregator, workflowUserControlViewModel);
            _workflowViewModel.WorkflowUserControlViewModel.PageStatusChanged += UpdatePageStatus;
            _workflowView.DataContext = _workflowViewModel;
            CanFinish = false;
            _workflowViewModel.ClearErrors();
        }

        /// <summary>
        /// These are the states in which the page can be in: valid/invalid.
        /// Wizard buttons 'Next' and 'Finish' are enabled if the page is valid (added files fulfill all requirements).
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The <see cref="EventArgs"/></param>
        private void UpdatePageStatus(object sender, EventArgs e)
        {
            // Both the page view model and the inner control view model must be free of errors.
            // For example, a valid page with an invalid control still leaves IsValid false. The
            // progress header is then refreshed to show the new state.
            IsValid = !_workflowViewModel.HasErrors && !_workflowViewModel.WorkflowUserControlViewModel.HasErrors;
            Site.UpdateProgressHeader();
        }
    }
}
