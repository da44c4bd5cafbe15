/*
 * Holds the wizard data for a new cloud project: name, languages, files, location, template,
 * workflow, pricing, due date, description and processing settings. Every member is read-write.
 */
using System;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Core.Globalization;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ILanguageCloudProjectWizardData : IWizardData
    {

        /// <summary>
        /// Temporary file paths are kept separately from the project files list.
        /// </summary>
        List<string> TemporaryFiles { get; set; }

        List<File> ProjectFiles { get; set; }

        IEntitlements Entitlements { get; set; }

        string ResourcesQueryStrategy { get; set; }

        string ProjectName { get; set; }

        bool AllowSourceEditing { get; set; }

        List<Language> TargetLanguages { get; set; }

        Language SourceLanguage { get; set; }

        string WorkflowId { get; set; }

        ProjectTemplateModel ProjectTemplate { get; set; }

        Location Location { get; set; }

        /// <summary>
        /// Nullable, so a project may have no due date.
        /// </summary>
        DateTime? DueDate { get; set; }

        string Description { get; set; }

        string PricingModelId { get; set; }

        FileTypeConfiguration FileTypeSettings { get; set; }

        string TranslationProfileId{ get; set; }
    }
}
