/*
 * Defines the translation memory export wizard over IExportWizardData. The constructor passes a
 * fixed wizard identifier, the data object and the hosting form to the base wizard, then sets the
 * title and icon. AddWizardPages registers a settings page followed by an exporting page.
 */
using Garletor.Core.TM.ImportExport.Status;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ExportWizard
{
    internal class Wizard : AbstractWizard<IExportWizardData>
    {
        public Wizard(IExportWizardData data, IWizardForm<IExportWizardData> wizardForm)
            : base("TranslationMemoryExportWizard", data, wizardForm)
        {
            // The title and icon come from shared resources, and the same Export image is reused
            // for both pages below.
            Title = StringResources.TranslationMemoryExportWizard_Title;
            TitleIcon = ImageResources.Export;
        }

        protected override void AddWizardPages()
        {
            // This page is registered first, ahead of the exporting page. Both page references are
            // typed on IExportWizardData, the same data type the wizard itself carries.
            AddWizardPage(
                new WizardPageReference<IExportWizardData, SettingsWizardPage>(
                    "TranslationMemoryExportWizard_SettingsPage",
                    StringResources.TranslationMemoryExportWizard_SettingsPage_Name,
                    StringResources.TranslationMemoryExportWizard_SettingsPage_Description,
                    ImageResources.Export,
                    "Export_Wizard_Export_Options"));

            AddWizardPage(
                new WizardPageReference<IExportWizardData, ExportingWizardPage>(
                    "TranslationMemoryExportWizard_ExportingPage",
                    StringResources.TranslationMemoryExportWizard_ExportingPage_Name,
                    StringResources.TranslationMemoryExportWizard_ExportingPage_Description,
                    ImageResources.Export,
                    "Export_Wizard_Exporting"));
        }
    }
}
