/*
 * Plain data holder for a project template. It stores the template's name, id and location, its
 * source and target languages, and the ids of its file type configuration, translation engine,
 * workflow and pricing model.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model
{
    [DebuggerDisplay("ProjectTemplateModel: Name: {Name}, Description: {Description}")]
    public class ProjectTemplateModel
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string Id { get; set; }

        public string LocationPath { get; set; }

        public string LocationId { get; set; }

        public Language SourceLanguage { get; set; }

        public List<Language> TargetLanguages { get; set; }

        public string FileTypeConfigurationId { get; set; }

        public string TranslationEngineId { get; set; }

        public string WorkflowId { get; set; }

        public string PricingModelId { get; set; }
    }
}
