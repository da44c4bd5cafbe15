/*
 * Holds the wizard data for migrating an existing project: the project itself plus the chosen
 * location, name, due date, translation engine, pricing model, workflow, template and
 * entitlements.
 */
using System;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.ApiClientSdk.StudioBFF.Models.PricingModel;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model;
namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface IProjectMigrationWizardData: IWizardData
    {
        IProject Project { get; set; }

        Location SelectedLocation { get; set; }

        string ProjectName { get; set; }

        /// <summary>
        /// Nullable, so the due date may be left unset.
        /// </summary>
        DateTime? DueDateTime { get; set; }

        TranslationEngine SelectedTranslationEngine { get; set; }

        PricingModel SelectedPricingModel { get; set; }

        ProjectWorkflow SelectedWorkflow { get; set; }

        Entitlements Entitlements { get; set; }

        /// <summary>
        /// The temporary path is held as a plain string.
        /// </summary>
        string TempPath { get; set; }

        ProjectTemplateModel SelectedProjectTemplate { get; set; }
    }
}
