/*
 * Defines the cloud project wizard by registering its pages, in order, with the base wizard. The
 * constructor passes the data object, wizard form and progress header to the base class under the
 * key "ProjectWizard", and also keeps its own reference to the data. AddWizardPages always adds
 * the general and translation resources pages, adds the pricing model and workflow pages only when
 * the data's entitlements allow them, and adds the summary page last. Each page is described by an
 * identifier, a name and a description from string resources, an image, and a further key string.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.PricingModels;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Summary;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard
{
    public class LanguageCloudProjectWizard : AbstractWizard<ILanguageCloudProjectWizardData>
    {
        /// <summary>
        /// Kept alongside the base class's copy so that AddWizardPages can read the entitlement
        /// flags.
        /// </summary>
        ILanguageCloudProjectWizardData _data;

        public LanguageCloudProjectWizard(ILanguageCloudProjectWizardData data, 
                                          IWizardForm<ILanguageCloudProjectWizardData> wizardForm,
                                          IProgressHeader progressHeader)
            : base("ProjectWizard", data, wizardForm, progressHeader)
        {
            _data = data;
        }

        /// <summary>
        /// Pages are added in call order, and the summary page stays last whichever optional pages
        /// are included; with neither entitlement set, only three pages result: general,
        /// translation resources and summary.
        /// </summary>
        protected override void AddWizardPages()
        {
            AddWizardPage(new WizardPageReference<ILanguageCloudProjectWizardData, GeneralPage>(
                "LCProjectWizardGeneralPage",
                StringResources.LanguageCloudProjectWizard_GeneralPageName,
                StringResources.LanguageCloudProjectWizard_GeneralPageDescription,
                PluginResources.ProjectLC, "LCwiz_ProjectName"));

            AddWizardPage(new WizardPageReference<ILanguageCloudProjectWizardData, TranslationResourcesWizardPage>(
                "LanguageCloudProjectWizard_TranslationResourcesPage",
                StringResources.LanguageCloudProjectWizard_TranslationResourcesPage_Name,
                StringResources.LanguageCloudProjectWizard_TranslationResourcesPage_Description,
                ImageResources.NewProject, "LCwiz_TranslationEngine"));

            // Entitlements is read at the moment pages are added, so it must already be non-null
            // and carry its final flags by then.
            if (_data.Entitlements.AllowPricingModelManagement)
            {
                AddWizardPage(new WizardPageReference<ILanguageCloudProjectWizardData, PricingModelsWizardPage>(
                              "LanguageCloudProjectWizard_PricingModelsPage",
                              StringResources.LanguageCloudProjectWizard_PricingModelsPage_Name,
                              StringResources.LanguageCloudProjectWizard_PricingModelsPage_Description,
                              ImageResources.NewProject, "LCwiz_PricingModel"));
            }

            // This check is independent of the pricing check, so either optional page can appear
            // alone; when both flags are on, pricing models come before workflow.
            if (_data.Entitlements.AllowWorkflowManagement)
            {
                AddWizardPage(new WizardPageReference<ILanguageCloudProjectWizardData, WorkflowWizardPage>(
                              "LanguageCloudProjectWizard_WorkflowPage",
                              StringResources.LanguageCloudProjectWizard_WorkflowPage_Name,
                              StringResources.LanguageCloudProjectWizard_WorkflowPage_Description,
                              ImageResources.NewProject, "LCwiz_Workflow"));
            }

            AddWizardPage(new WizardPageReference<ILanguageCloudProjectWizardData, SummaryWizardPage>(
                            "LanguageCloudProjectWizard_SummaryPage",
                            StringResources.LanguageCloudProjectWizard_SummaryPage_Name,
                            StringResources.LanguageCloudProjectWizard_SummaryPage_Description,
                            ImageResources.NewProject, "LCwiz_Summary"));
        }
    }
}
