/*
 * Gives one wizard page access to its wizard, the shared wizard data and its own page reference,
 * and passes the page's requests to refresh state or cancel straight to the wizard. HasBeenShown
 * is a flag kept here for other code in the assembly to set and read.
 */
using System.Windows;
using Garletor.MultiTerm.Desktop.Platform.Wizard;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Wizard
{
    internal class WizardPageSite<TWizardData> : IWizardPageSite<TWizardData> where TWizardData : IWizardData
    {
        private IWizard<TWizardData> _wizard;
        private IWizardPageReference<TWizardData> _pageReference;

        private bool _hasBeenShown;

        internal bool HasBeenShown
        {
            get => _hasBeenShown;
            set => _hasBeenShown = value;
        }

        public WizardPageSite(IWizard<TWizardData> wizard, IWizardPageReference<TWizardData> pageReference)
        {
            _wizard = wizard;
            _pageReference = pageReference;
        }
        #region IWizardPageSite<TWizardData> Members

        public IWizard<TWizardData> Wizard => _wizard;

        public TWizardData Data => _wizard.Data;

        public IWizardPageReference<TWizardData> WizardPageReference => _pageReference;

        public void UpdatePageState()
        {
            _wizard.UpdateCurrentPageState();
        }

        public void Cancel()
        {
            // Closes the whole wizard with a Cancel result, not just this page.
            _wizard.Close(WizardDialogResult.Cancel);
        }

        #endregion
    }
}
