/*
 * Opens a migration wizard for the current project.
 * ShowProjectMigrationWizardWithLoginVerification runs the verifier's checks and then
 * ShowProjectMigrationWizard. That method gets the wizard data from CreateWizardData, which
 * fetches account permissions through the StudioBFF service, and then builds and shows a two-page
 * wizard over the studio window. When the wizard raises Finished or Canceled, the handler stores
 * the wizard and disposes the presenter, which unhooks both handlers and disposes the wizard. A
 * permission-lookup failure is reported through the verifier and stops the wizard from being
 * built. Other failures go to the exception handling service.
 */
using System;
using System.Threading.Tasks;
using System.Xml.XPath;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.ProjectMigrationDetails;
using Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.ProjectMigrationSummary;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard
{
    public class ProjectMigrationWizardPresenter : IDisposable
    {
        #region private data:

        private readonly IProject _project;
        private readonly ILanguageCloudProjectWizardPreShowVerifier _preShowVerifier;
        private readonly IStudioWindow _studioWindow;
        /// <summary>
        /// This is assigned only from the sender of the Finished or Canceled event, so Dispose
        /// depends on one of those events having fired first.
        /// </summary>
        private Desktop.Platform.Wizard.IWizard<IProjectMigrationWizardData> _wizard;

        #endregion

        public ProjectMigrationWizardPresenter(IProject project, ILanguageCloudProjectWizardPreShowVerifier preShowVerifier, IStudioWindow studioWindow)
        {
            _project = project;
            _preShowVerifier = preShowVerifier;
            _studioWindow = studioWindow;
        }

        /// <summary>
        /// If CreateWizardData returns null, no wizard is built or shown. Any other exception is
        /// passed to exceptionHandlingService, and no wizard is left open.
        /// </summary>
        public virtual void ShowProjectMigrationWizard(IApiClientBuilder apiClientBuilder, Desktop.Platform.Services.IExceptionHandlingService exceptionHandlingService)
        {
            try
            {
                var wizardData = CreateWizardData(apiClientBuilder);

                var settings = new Platform.UI.WizardSettings
                {
                    Width = 800,
                    Height = 700,
                    MinWidth = 640,
                    MinHeight = 480,
                    WizardIcon = Desktop.Platform.Extensions.IconExtensions.ToImageSource(ImageResources.ProjectMigrate)
                };

                // Query which pages we want to display:
                var wizardBuilder = new Platform.UI.WizardBuilder<IProjectMigrationWizardData>();
                // Pages appear in the order they are added: the migration details page first, then
                // the summary page.
                wizardBuilder.BuildWizardScreen(settings)
                    .AddPage(new
                        Desktop.Platform.Wizard.WizardPageReference<IProjectMigrationWizardData, ProjectMigrationDetailsPage>("ProjectMigrationDetailsWizardPage",
                            StringResources.ProjectMigrationWizard_ProjectMigrationDetailsWizardPageTitle, String.Empty, null, "AddHelpIdHere"))
                    .AddPage(new
                        Desktop.Platform.Wizard.WizardPageReference<IProjectMigrationWizardData, ProjectMigrationSummaryPage>("ProjectMigrationDetailsWizardPage",
                            StringResources.ProjectMigrationWizard_ProjectMigrationDetailsWizardPageTitle, String.Empty, null, "AddHelpIdHere"));

                // Null means CreateWizardData has already reported its failure through the
                // verifier, so the method leaves quietly without showing anything.
                if (wizardData == null)
                {
                    return;
                }

                var wizard = wizardBuilder.BuildWizard("ProjectWizard", StringResources.ProjectMigrationWizard_WizardTitle, wizardData, null);

                // The wizard is owned by the studio's native window.
                wizard.Show(_studioWindow.NativeWindow);
                // These handlers are how the presenter learns the wizard has closed, so it can
                // release it.
                wizard.Finished += ProjectMigrationWizard_Finished;
                wizard.Canceled += ProjectMigrationWizard_Canceled;
            }
            catch (Exception ex)
            {
                exceptionHandlingService.HandleException(ex);
            }
        }

        public IProjectMigrationWizardData CreateWizardData(IApiClientBuilder apiClientBuilder)
        {
            try
            {
                var studioBffService = apiClientBuilder.BuildDefault<IStudioBFFService, StudioBFFService>();
               
                // Task.Run runs the async permission call on a thread-pool thread. Result blocks
                // the caller until it completes, and a failure arrives as an AggregateException
                // that the catch below handles.
                var _getPermissionAsync = Task.Run(() => studioBffService.GetPermissionsAsync());

                var permissionResponse = _getPermissionAsync.Result;

                // Copies the five permission flags from the service response into the Entitlements
                // object that the wizard data carries to its pages.
                var entitlements = new Entitlements
                {
                    AllowPricingModelManagement = permissionResponse.AllowPricingModelManagement,
                    AllowWorkflowManagement = permissionResponse.AllowWorkflowManagement,
                    AllowCustomerManagement = permissionResponse.AllowCustomerManagement,
                    AllowCustomerQuoting = permissionResponse.AllowCustomerQuoting,
                    AllowProjectTemplateManagement = permissionResponse.AllowProjectTemplateManagement
                };

                return new ProjectMigrationWizardData()
                {
                    Project = _project,
                    Entitlements = entitlements,
                    ApiClientBuilder = apiClientBuilder
                };
            }
            catch (Exception ex)
            {
                // Errors from building the client or fetching permissions are handed to the
                // verifier to interpret. The null result tells ShowProjectMigrationWizard to stop.
                _preShowVerifier.ParseLCException(ex);
                return null;
            }
        }

        public void ShowProjectMigrationWizardWithLoginVerification(IApiClientBuilder apiClientBuilder, Desktop.Platform.Services.IExceptionHandlingService exceptionHandlingService)
        {
            // The checks run in order and short-circuit: if Verify fails, the language restriction
            // check is never called. That check receives the project's target-language count and
            // name. Either failure returns without showing the wizard.
            if (!_preShowVerifier.Verify() || !_preShowVerifier.CheckLanguageRestrictions(_project.TargetLanguages.Length, _project.Name))
                return;

            ShowProjectMigrationWizard(apiClientBuilder, exceptionHandlingService);
        }

        private void ProjectMigrationWizard_Canceled(object sender, EventArgs e)
        {
            // Keeps the sender so Dispose can unhook and dispose the same wizard instance.
            _wizard = (Garletor.Desktop.Platform.Wizard.IWizard<IProjectMigrationWizardData>)sender;
            this.Dispose();
        }

        private void ProjectMigrationWizard_Finished(object sender, EventArgs e)
        {
            _wizard = (Desktop.Platform.Wizard.IWizard<IProjectMigrationWizardData>)sender;
            this.Dispose();
            // After cleanup, the studio switches to ProjectsView only if that view is not already
            // active.
            if (!_studioWindow.IsActiveView("ProjectsView"))
            {
                _studioWindow.ActiveView = _studioWindow.Views["ProjectsView"];
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Detaching both handlers before disposing the wizard means no further events reach
            // this presenter.
            this._wizard.Finished -= new System.EventHandler(ProjectMigrationWizard_Finished);
            this._wizard.Canceled -= new System.EventHandler(ProjectMigrationWizard_Canceled);
            this._wizard.Dispose();
        }
    }
}
