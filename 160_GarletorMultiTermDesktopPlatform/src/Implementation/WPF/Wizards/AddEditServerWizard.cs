/*
 * Defines the add/edit server wizard as two pages sharing one IAddEditServerWizardData, with
 * server details first and authentication second. The title depends on the data's mode, and pages
 * are registered in the order they are shown.
 */
using Garletor.MultiTerm.Desktop.Platform.Implementation.Wizard;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Wizards.Pages;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Wizards
{
    class AddEditServerWizard : AbstractWizard<IAddEditServerWizardData>
    {
        #region Constants

        /// <summary>
        /// Keys passed to each page reference when it is registered.
        /// </summary>
        private const string ServerDetailsWizardPage = "AddEditServerWizard.ServerDetailsWizardPage";

        private const string AuthenticationWizardPage = "AddEditServerWizard.AuthenticationWizardPage";

        #endregion

        #region Constructors

        public AddEditServerWizard(IAddEditServerWizardData wizardData, IWizardForm<IAddEditServerWizardData> wizardForm, IProgressHeader progressHeader) : base("AddEditServerWizard", wizardData, wizardForm, progressHeader)
        {
            // Any mode other than AddServer gets the edit title.
            base.Title = (wizardData.WizardMode == AddEditServerWizardMode.AddServer) ? StringResources.AddEditServerDialog_AddServer : StringResources.AddEditServerDialog_EditServer;
            TitleIcon = Platform.ServerConnectionPlugin.ImageResources.server;
        }

        #endregion

        #region Abstract Methods Implementation

        /// <summary>
        /// Registration order sets the page order. The server page must come first because it loads
        /// the identity providers and server address that the authentication page reads.
        /// </summary>
        protected override void AddWizardPages()
        {
            AddWizardPage(new WizardPageReference<IAddEditServerWizardData, ServerConnectionWizardPage>(ServerDetailsWizardPage, StringResources.ServerConnectionWizardPage_Name, StringResources.ServerConnectionWizardPage_Description, ImageResources.server, HelpID_Desktop.Add_Edit_GARLETOR_Server));
            AddWizardPage(new WizardPageReference<IAddEditServerWizardData, AuthenticationWizardPage>(AuthenticationWizardPage, StringResources.AuthenticationWizardPage_Name, StringResources.AuthenticationWizardPage_Description, ImageResources.server, HelpID_Desktop.Add_Edit_GARLETOR_Server));
        }

        #endregion
    }
}
