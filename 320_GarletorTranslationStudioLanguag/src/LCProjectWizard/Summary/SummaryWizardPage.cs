/*
 * The final project wizard page, which shows the project summary. A new view model is built from
 * the wizard data each time the control is requested, while the view itself is reused. Finish is
 * allowed only when the page validations pass, and it succeeds only if the cloud service resolves
 * and reports a login; otherwise the view model's timed error flag is set. After a successful
 * finish, Cancel no longer asks for confirmation.
 */
using System.Runtime.CompilerServices;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Summary.View;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Summary.ViewModel;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Summary
{
    public class SummaryWizardPage : AbstractInternalWizardPage<ILanguageCloudProjectWizardData>
    {
        private ProjectSummaryView _summaryView;

        private ProjectSummaryViewModel _summaryViewModel;

        /// <summary>
        /// Set only when OnFinish lets the finish proceed.
        /// </summary>
        private bool _finishWasCalled = false;

        private LanguageCloudProjectWizardData _wizardData;

        public override bool CanFinish => Site.VerifyPageValidations();

        public SummaryWizardPage()
        {
            _summaryView = new ProjectSummaryView();
        }

        public override void Dispose()
        {
            _summaryViewModel = null;
            _summaryView = null;
        }

        public override IWizardControl GetControl()
        {
            // Relies on OnInit having set _wizardData first.
            _summaryViewModel = new ProjectSummaryViewModel(_wizardData);
            _summaryView.DataContext = _summaryViewModel;
            return _summaryView;
        }

        protected override void OnInit(IWizardPageSite<ILanguageCloudProjectWizardData> site)
        {
            base.OnInit(site);
            // The "as" cast gives null when the site data is not a LanguageCloudProjectWizardData.
            _wizardData = Site.Data as LanguageCloudProjectWizardData;
        }

        public override bool OnNext()
        {
            return true;
        }

        public override void OnShow(bool first, bool back)
        {
        }

        public override bool OnCancel()
        {
            // Once finish has gone through, Cancel is accepted without a prompt.
            if (_finishWasCalled)
            {
                return true;
            }
            // The && short-circuits, so base.OnCancel runs only after the user answers Yes.
            return Site.Wizard.MessageService.AskYesNoQuestion(StringResources.ProjectWizard_ConfirmCancel) ==
                   Buttons.Yes && base.OnCancel();
        }

        public override bool OnFinish()
        {
            ILanguageCloudService languageCloudService = null;
            
            try
            {
                // A failure to resolve the service is swallowed and treated the same as not being
                // logged in.
                languageCloudService = StudioPluginManager.Resolve<ILanguageCloudService>();                
            }
            catch
            {
                //ignore
            }

            if (languageCloudService != null && languageCloudService.IsLoggedIn())
            {
                _finishWasCalled = true;

                return base.OnFinish();
            }
            else
            {
                // Uses the view model created in GetControl; the finish is refused.
                _summaryViewModel.ShowTimedErrorMessage = true;
                return false;
            }
        }
    }

}
