/*
 * Turns the wizard's project data into summary sections in a fixed order: general details, files
 * and languages, translation resources, then pricing model and workflow. The last two are added
 * only when the entitlements allow them. List values use a labelled first row followed by rows
 * with an empty label, so each label appears once per list. Build makes a new list on each call
 * from the wizard data as it is at that moment.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Controls.Summary;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Summary;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model;
using CommonStringResources = Garletor.TranslationStudio.Common.StringResources;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Summary
{
    public class CloudProjectDetailSectionBuilder
    {
        private readonly LanguageCloudProjectWizardData _projectWizardData;

        public CloudProjectDetailSectionBuilder(LanguageCloudProjectWizardData wizardData)
        {
            _projectWizardData = wizardData;
        }

        /// <summary>
        /// Returns three sections when both entitlements are off, four when one is on, and five
        /// when both are on.
        /// </summary>
        public IList<SummarySection> Build()
        {
            var projectDetailSections = new List<SummarySection>();

            AddGeneralDetails(projectDetailSections);

            AddFileDetails(projectDetailSections);

            AddTranslationResourceDetails(projectDetailSections);

            AddPricingModelDetails(projectDetailSections);

            AddWorkflowDetails(projectDetailSections);

            return projectDetailSections;
        }

        private void AddWorkflowDetails(List<SummarySection> sections)
        {
            // Added only when the entitlements allow workflow management; the section title and
            // the row label use the same string.
            if (_projectWizardData.Entitlements.AllowWorkflowManagement)
            {
                var workflowSection = new SummarySection(StringResources.LanguageCloudProjectWizard_WorkflowResource,
                    new List<DetailEntry>
                    {
                        new DetailEntry(StringResources.LanguageCloudProjectWizard_WorkflowResource,
                            _projectWizardData.WorkflowName)
                    });
                sections.Add(workflowSection);
            }
        }

        private void AddPricingModelDetails(List<SummarySection> sections)
        {
            // Added only when the entitlements allow pricing model management.
            if (_projectWizardData.Entitlements.AllowPricingModelManagement)
            {
                var workflowSection = new SummarySection(
                    StringResources.LanguageCloudProjectWizard_PricingModelResource, new List<DetailEntry>
                    {
                        new DetailEntry(StringResources.LanguageCloudProjectWizard_PricingModelResource,
                            _projectWizardData.PricingModelName)
                    });
                sections.Add(workflowSection);
            }
        }


        private void AddTranslationResourceDetails(List<SummarySection> sections)
        {
            // The selected engine's name is the first row, and AddResourcesToSection appends the
            // resource rows after it.
            var pminResourcesSection =
                new SummarySection(StringResources.LanguageCloudProjectWizard_TranslationResources,
                    new List<DetailEntry>
                    {
                        new DetailEntry(StringResources.LanguageCloudProjectWizard_TranslationEngineResource,
                            _projectWizardData.SelectedTranslationEngine.Name)
                    });
            AddResourcesToSection(pminResourcesSection);
            sections.Add(pminResourcesSection);
        }

        private void AddFileDetails(List<SummarySection> sections)
        {
            // The translatable and reference counts come from GetFileCountForRole.
            var fileSection = new SummarySection(CommonStringResources.ProjectDetail_Files, new List<DetailEntry>
            {
                new DetailEntry(CommonStringResources.ProjectDetail_Translatable,
                    GetFileCountForRole(ApiClientSdk.StudioBFF.RequestModels.FileRole.Translatable)),
                new DetailEntry(CommonStringResources.ProjectDetail_Reference,
                    GetFileCountForRole(ApiClientSdk.StudioBFF.RequestModels.FileRole.Reference)),
                new DetailEntry(CommonStringResources.ProjectDetail_SourceLanguage,
                    _projectWizardData.SourceLanguage.DisplayName)
            });

            // The first target language carries the label. With no target languages, a single
            // "None" row is shown instead.
            fileSection.Entries.Add(new DetailEntry(CommonStringResources.ProjectDetail_TargetLanguages,
                _projectWizardData.TargetLanguages.Count > 0
                    ? _projectWizardData.TargetLanguages[0].DisplayName
                    : CommonStringResources.ProjectDetail_None));

            // The remaining languages get an empty label. For example, targets [German, French,
            // Japanese] give "Target languages: German", then unlabelled French and Japanese rows.
            for (int i = 1; i < _projectWizardData.TargetLanguages.Count; ++i)
            {
                fileSection.Entries.Add(new DetailEntry(string.Empty,
                    _projectWizardData.TargetLanguages[i].DisplayName));
            }

            sections.Add(fileSection);
        }

        private void AddGeneralDetails(List<SummarySection> sections)
        {
            var generalSection = new SummarySection(CommonStringResources.ProjectDetail_Details, new List<DetailEntry>
            {
                new DetailEntry(CommonStringResources.ProjectDetail_Name, _projectWizardData.ProjectName),
                new DetailEntry(CommonStringResources.ProjectDetail_Location, _projectWizardData.Location.Name),
                new DetailEntry(CommonStringResources.ProjectDetail_Customer, _projectWizardData.Customer),
                new DetailEntry(CommonStringResources.ProjectDetail_DueBy, _projectWizardData.DueDate.ToString()),
            });
            sections.Add(generalSection);
        }

        /// <summary>
        /// Adds no rows when there are no resources, and in that case the icon helper is not
        /// resolved. Each row reads "Name   Type", with three spaces, and carries the helper's
        /// icon; only the first row is labelled.
        /// </summary>
        private void AddResourcesToSection(SummarySection translationResourcesSection)
        {
            var translationResources = _projectWizardData.Resources;

            if (!translationResources.Any())
            {
                return;
            }

            var helper =
                Desktop.Platform.PluginManagement.StudioPluginManager.Resolve<ITranslationResourceIconHelper>();

            translationResourcesSection.Entries.Add(new DetailEntry(
                StringResources.LanguageCloudProjectWizard_TranslationResources,
                $"{translationResources[0].Name}   {ToFullName(translationResources[0].Type)}",
                helper.GetIcon(translationResources[0])));

            for (var i = 1; i < translationResources.Count; i++)
            {
                translationResourcesSection.Entries.Add(new DetailEntry(
                    string.Empty,
                    $"{translationResources[i].Name}   {ToFullName(translationResources[i].Type)}",
                    helper.GetIcon(translationResources[i])));
            }
        }

        /// <summary>
        /// Counts the project files whose Usage equals the role and formats the count with the
        /// current UI culture.
        /// </summary>
        private string GetFileCountForRole(ApiClientSdk.StudioBFF.RequestModels.FileRole fileRole)
        {
            return _projectWizardData.ProjectFiles.Count(r => r.Usage == fileRole)
                .ToString(System.Threading.Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Maps a resource type to its localized label. Any type not listed gives an empty string,
        /// so the row text ends with the spacing only.
        /// </summary>
        private string ToFullName(ResourceType type)
        {
            switch (type)
            {
                case ResourceType.MT:
                    return StringResources.TranslationEngines_ResourceType_MT;
                case ResourceType.TM:
                    return StringResources.TranslationEngines_ResourceType_TM;
                case ResourceType.TB:
                    return StringResources.TranslationEngines_ResourceType_TB;
                case ResourceType.LLM:
                    return StringResources.TranslationEngines_ResourceType_LLM;
            }

            return string.Empty;
        }
    }
}
