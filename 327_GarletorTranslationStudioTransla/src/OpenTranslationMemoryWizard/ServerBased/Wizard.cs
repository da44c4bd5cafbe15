/*
 * Sets up a single-page wizard for opening a server-based translation memory. The constructor
 * hands an identifier, the OpenServerBasedTmWizardData object and the form to the base wizard and
 * sets the title and icon. AddWizardPages registers only the TM selection page.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.TranslationMemoryManager.OpenTranslationMemoryWizard.ServerBased
{
    internal class Wizard : AbstractWizard<OpenServerBasedTmWizardData>
    {
        public Wizard(OpenServerBasedTmWizardData data, IWizardForm<OpenServerBasedTmWizardData> wizardForm)
            : base("OpenServerBasedTmWizard", data, wizardForm)
        {
            Title = StringResources.OpenServerBasedTmWizard_Title;
            TitleIcon = Garletor.TranslationStudio.Common.ImageResources.ServerBasedTranslationMemory;
        }

        protected override void AddWizardPages()
        {
            // This is the wizard's only page. Its identifier string is also passed as the last
            // argument, and it reuses the wizard's title icon.
            AddWizardPage(
                new WizardPageReference<OpenServerBasedTmWizardData, SelectTmWizardPage>(
                    "OpenServerBasedTmWizard_SelectTmPage",
                    StringResources.OpenServerBasedTmWizard_SelectTmPage_Name,
                    StringResources.OpenServerBasedTmWizard_SelectTmPage_Description,
                    Garletor.TranslationStudio.Common.ImageResources.ServerBasedTranslationMemory,
                    "OpenServerBasedTmWizard_SelectTmPage"));

        }
    }
}
