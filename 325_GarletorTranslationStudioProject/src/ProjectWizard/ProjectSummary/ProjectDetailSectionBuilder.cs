/*
 * Builds the list of summary sections that the project wizard shows for a project: general
 * details, file counts, translation memories and termbases. Build starts a new Sections list and
 * fills it in that fixed order, each Add method appending one section. Values come from the wizard
 * data and the project it holds. Rows that continue a group, such as extra target languages or
 * extra providers, use an empty label, so they appear under the label of the first row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Controls.Summary;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectSummary
{
    public class ProjectDetailSectionBuilder
    {
        readonly IProjectWizardData _wizardData;
        readonly IProject _project;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectDetailSectionBuilder"/> class.
        /// </summary>
        /// <param name="wizardData">The project wizard data.</param>
        public ProjectDetailSectionBuilder(IProjectWizardData wizardData)
        {
            // The project is read once here, so later changes to the wizard data's Project are not
            // seen by this builder.
            _wizardData = wizardData;
            _project = _wizardData.Project;
        }

        /// <summary>
        /// Builds the section.
        /// </summary>
        public IList<SummarySection> Build()
        {
            // A new list is created on every call, so calling Build again yields fresh sections
            // rather than appending duplicates to the previous result.
            Sections = new List<SummarySection>();

            AddGeneralDetails();
            AddFileDetails();
            AddTmDetails();
            AddTermbaseDetails();
            return Sections;
        }


        /// <summary>
        /// Gets or sets the sections.
        /// </summary>
        /// <value>
        /// The sections.
        /// </value>
        public IList<SummarySection> Sections { get; set; }


        private void AddTermbaseDetails()
        {
            var termbaseEntry = new List<DetailEntry>();
            // The section is added even with no termbases, and then has no rows.
            if (_project.TermbaseConfiguration.Termbases.Count > 0)
            {
                for (var i = 0; i < _project.TermbaseConfiguration.Termbases.Count; i++)
                {
                    // Termbase rows carry only the name; the value column is left empty.
                    termbaseEntry.Add(new DetailEntry(_project.TermbaseConfiguration.Termbases[i].Name, string.Empty));
                }
            }
            Sections.Add(new SummarySection(StringResources.ProjectDetail_Termbases, termbaseEntry));
        }

        private void AddTmDetails()
        {
            var tmEntry = new List<DetailEntry>();
            // With no target languages the section is still added, but with no rows.
            if (_project.TargetLanguages.Length > 0)
            {
                foreach (var languageDirection in _project.LanguageDirections)
                {
                    // Combines the project-wide cascade item with the one for this direction to
                    // find the providers used for this pair.
                    var resultTranslationProvidersNames = GetTranslationProviderNames(_project.CascadeItem, languageDirection.CascadeItem, languageDirection);
                    if (resultTranslationProvidersNames.Count > 0)
                    {
                        // The first provider shares a row with the "Source -> Target" label; for
                        // example providers "A,B" give rows ("en -> de", "A") and ("", "B").
                        tmEntry.Add(new DetailEntry(languageDirection.SourceLanguage.DisplayName + " -> " + languageDirection.TargetLanguage.DisplayName, resultTranslationProvidersNames[0]));
                        for (var i = 1; i < resultTranslationProvidersNames.Count; i++)
                        {
                            tmEntry.Add(new DetailEntry(string.Empty, resultTranslationProvidersNames[i]));
                        }
                    }
                    else
                    {
                        // Directions without providers still get a row, so every direction appears
                        // in the summary.
                        tmEntry.Add(new DetailEntry(languageDirection.SourceLanguage.DisplayName + " -> " + languageDirection.TargetLanguage.DisplayName, StringResources.ProjectDetail_None));
                    }
                }
            }
            Sections.Add(new SummarySection(StringResources.ProjectDetail_TranslationMemories, tmEntry));
        }

        private void AddFileDetails()
        {
            // Rows always appear in the order translatable, localizable, reference, even when a
            // count is zero.
            var fileEntry = new List<DetailEntry>
            {
                new DetailEntry(StringResources.ProjectDetail_Translatable, GetFileCountForRole(FileRole.Translatable)),
                new DetailEntry(StringResources.ProjectDetail_Localizable, GetFileCountForRole(FileRole.Localizable)),
                new DetailEntry(StringResources.ProjectDetail_Reference, GetFileCountForRole(FileRole.Reference))
            };
            Sections.Add(new SummarySection(StringResources.ProjectDetail_Files, fileEntry));
        }

        private void AddGeneralDetails()
        {
            var details = new List<DetailEntry>
            {
                new DetailEntry(StringResources.ProjectDetail_Type, _project.ReferenceProject == null ? _project.ProjectTemplate.Name : _project.ReferenceProject.Name),
                new DetailEntry(StringResources.ProjectDetail_Name, _project.Name),
                new DetailEntry(StringResources.ProjectDetail_Location, _wizardData.ProjectLocation),
            };

            // The publish row appears only when both a server URI and a non-empty organization
            // path are set.
            if (_project.PublishProjectOperation.UnqualifiedServerUri != null && !string.IsNullOrEmpty(_project.PublishProjectOperation.OrganizationPath))
            {
                var unqualifiedPath = _project.PublishProjectOperation.UnqualifiedServerUri.AbsoluteUri.TrimEnd('/') + _project.PublishProjectOperation.OrganizationPath;
                details.Add(new DetailEntry(StringResources.ProjectDetail_PublishToServer, unqualifiedPath));
            }

            // The customer is shown as "Name (Email)", or the None text when no customer is set.
            details.Add(new DetailEntry(StringResources.ProjectDetail_Customer, _project.Customer != null ? _project.Customer.Name + " (" + _project.Customer.Email + ")" : StringResources.ProjectDetail_None));
            details.Add(new DetailEntry(StringResources.ProjectDetail_DueBy, _project.DueDate != DateTime.MaxValue ? Garletor.TranslationStudio.Common.DateTimeUtil.DateTimeToString(_project.DueDate) : _project.SourceLanguage.DisplayName));

            var targetLanguages = _project.TargetLanguages;
            // The first target language sits beside the label; the loop below adds the rest under
            // an empty label.
            details.Add(new DetailEntry(StringResources.ProjectDetail_TargetLanguages, targetLanguages.Length > 0 ? targetLanguages[0].DisplayName : StringResources.ProjectDetail_None));
            for (var i = 1; i < targetLanguages.Length; i++)
            {
                details.Add(new DetailEntry(string.Empty, targetLanguages[i].DisplayName));
            }

            Sections.Add(new SummarySection(StringResources.ProjectDetail_Details, details));
        }

        private IList<string> GetTranslationProviderNames(ProjectCascadeItem generalCascadeItem, ProjectCascadeItem specificCascadeItem, ILanguageDirection languageDirection)
        {
            // The culture infos are cast to CultureCode to form the language pair the cascade
            // settings need.
            var projectCascadeSettings = new ProjectCascadeSettings(generalCascadeItem, specificCascadeItem, new LanguagePair((CultureCode)languageDirection.SourceLanguage.CultureInfo, (CultureCode)languageDirection.TargetLanguage.CultureInfo));
            var projectCascadeFactory = new ProjectCascadeFactory(_wizardData.TranslationProviderCache, _wizardData.TranslationProviderCredentialStore, _project.ProjectsProvider.Application.ServerEvents, _wizardData.MultiTmLanguageDirectionFactories);
            var cascade = projectCascadeFactory.CreateCascade(projectCascadeSettings, false, false);
            var resultTranslationProvidersNames = cascade.GetTranslationProviderNames();
            if (resultTranslationProvidersNames == null)
            {
                return new List<string>();
            }
            // The provider names come back as one comma-separated string and are split into
            // separate entries; a null result gives an empty list instead.
            return resultTranslationProvidersNames.Split(',');
        }

        private string GetFileCountForRole(FileRole fileRole)
        {
            // Only files of the source language are counted, and the count is formatted with the
            // current UI culture.
            return _project.GetProjectFiles(_project.SourceLanguage).Count(r => r.FileRole == fileRole).ToString(Thread.CurrentThread.CurrentUICulture);
        }
    }
}
