using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ServerBasedTranslationMemoryWizard
{
    /// <summary>
    /// First page in the server-based translation memory wizard used to get name, description etc
    /// </summary>
    internal class GeneralWizardPage : AbstractInternalWizardPage<ServerBasedTranslationMemoryWizardData>
    {
        private GeneralServerBasedTranslationMemoryPropertiesControl _control;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public GeneralWizardPage()
        {
        }

        /// <summary>
        /// Initializer
        /// </summary>
        /// <param name="site">Wizard page site</param>
        protected override void OnInit(IWizardPageSite<ServerBasedTranslationMemoryWizardData> site)
        {
            base.OnInit(site);
            // The provider service is taken from the global service context because the page is
            // created without arguments.
            ITranslationProviderService service = Garletor.Desktop.Platform.Services.GlobalServices.Context.GetService<ITranslationProviderService>();
            _control = new GeneralServerBasedTranslationMemoryPropertiesControl(Garletor.Desktop.Platform.Services.GlobalServices.MessageService, service) { Data = Site.Data };
        }

        #region IWizardPage Members
        /// <summary>
        /// Called by the wizard API to retrieve the associated user control object
        /// </summary>
        /// <returns>User control to display in the wizard</returns>
        public override IWizardControl GetControl()
        {
            return _control;
        }

        /// <summary>
        /// Called by the wizard API just before the page is shown (or made visible) in the wizard
        /// </summary>
        /// <param name="first">True if this is the first time the user is seeing this page</param>
        /// <param name="back">True if the user has pressed the 'back' button to go back to view this page again</param>
        public override void OnShow(bool first, bool back)
        {
        }
        /// <summary>
        /// Called by the wizard API when the user clicks the 'next' button.
        /// </summary>
        public override bool OnNext()
        {
            // Leaving the page is blocked until every child control validates.
            return _control.ValidateChildren();
        }
        #endregion
        public override void Dispose()
        {
            _control?.Dispose();
        }
    }
}
