/*
 * Builds the translation quality assessment settings category for a project or a project template.
 * On initialization it reads the configuration's settings, then registers a blank General page
 * followed by pages for categories, severities, fail criteria, document types and profiles. The
 * configuration comes from whichever of Project or ProjectTemplate is set. Every page except
 * General receives the project and the shared page strategy, plus the event aggregator or message
 * service that page needs. Project or ProjectTemplate has to be assigned before OnInit runs, as
 * the derived user category does.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.UI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.CategorySettings;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.DocumentTypes;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ProfileSettings;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ScoringSettings;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.SeveritySettings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment
{
    [LicensedFeature("AllowTQA")]
    internal class TranslationQualityAssessmentSettingsCategory : AbstractSettingsPageCategory, IProjectAware, IProjectTemplateAware
    {
        /// <summary>
        /// Decides per project whether the pages are editable; it is passed unchanged to every page
        /// except General.
        /// </summary>
        private readonly ITqaSettingsPageStrategy _tqaSettingsPageStrategy;
        private readonly IMessageService _messageService;
        private readonly IEventAggregator _eventAggregator;

        public TranslationQualityAssessmentSettingsCategory(ITqaSettingsPageStrategy tqaSettingsPageStrategy, 
            IMessageService messageService, IEventAggregator eventAggregator)
        {
            _tqaSettingsPageStrategy = tqaSettingsPageStrategy;
            _messageService = messageService;
            _eventAggregator = eventAggregator;
        }

        #region IProjectSettingsPageCategory Members

        public IProject Project { get; set; }

        public IProjectTemplate ProjectTemplate { get; set; }

        protected IProjectConfiguration ProjectConfiguration
        {
            // A set Project wins over ProjectTemplate; with neither set this yields null, and
            // OnInit then skips reading settings.
            get { return Project ?? (IProjectConfiguration) ProjectTemplate; }
            // Each property takes the value only if the value has that property's type, so
            // assigning a template clears Project, and a value of neither type clears both.
            set
            {
                Project = value as IProject;
                ProjectTemplate = value as IProjectTemplate;
            }
        }

        #endregion

        protected override void OnInit(ISettingsPageCategorySite site)
        {
            // Null unless the configuration is an IProject; the pages below receive this value as
            // their project.
            var settings = ProjectConfiguration as IProject;

            var tqaSettings = new TranslationQualityAssessmentSettings();

            // Guards the settings read, since ProjectConfiguration is null when neither Project
            // nor ProjectTemplate has been assigned.
            if(ProjectConfiguration != null)
            {
                TQASettings.InitializeSettings(tqaSettings, ProjectConfiguration.Settings);
            }

            // Added first, ahead of the five feature pages, which are registered in call order
            // below.
            var generalPage = CreateGeneralPage("About_TQA");
            AddSettingsPage(generalPage);

            // Each reference pairs a page instance with an identifier, a localized name and
            // description, and a help topic, in the same argument order that CreateGeneralPage
            // uses.
            AddSettingsPage(new SettingsPageReference(new CategorySettingsPage(settings, _tqaSettingsPageStrategy,
                _eventAggregator),
                                                      "TranslationQualityAssessmentCategorySettingsPage",
                                                      StringResources.TranslationQualityAssessmentFeedbackCategorySettingsPage_Name,
                                                      StringResources.TranslationQualityAssessmentFeedbackCategorySettingsPage_Description,
                                                      "TQA_Categories"));

            AddSettingsPage(new SettingsPageReference(new SeveritySettingsPage(settings, _tqaSettingsPageStrategy, _eventAggregator),
                                                      "TranslationQualityAssessmentSeveritySettingsPage",
                                                      StringResources.TranslationQualityAssessmentFeedbackSeveritySettingsPage_Name,
                                                      StringResources.TranslationQualityAssessmentFeedbackSeveritySettingsPage_Description,
                                                      "TQA_Severities"));

            AddSettingsPage(new SettingsPageReference(new TranslationFailCriteriaSettingsPage(settings, _tqaSettingsPageStrategy, _eventAggregator),
                                                      "TranslationQualityFailCriteriaSettingsPage",
                                                      StringResources.TranslationQualityFailCriteriaSettingsPage_Name,
                                                      StringResources.TranslationQualityFailCriteriaSettingsPage_Description,
                                                      "TQA_Scoring"));

            // Unlike the other feature pages, the document types page gets neither the event
            // aggregator nor the message service; only the profiles page below takes the message
            // service.
            AddSettingsPage(new SettingsPageReference(new DocumentTypesSettingsPage(settings, _tqaSettingsPageStrategy),
                                                      "TranslationQualityAssessmentDocumentTypesSettingsPage",
                                                      StringResources.TranslationQualityAssessmentDocumentTypesSettingsPage_Name,
                                                      StringResources.TranslationQualityAssessmentDocumentTypesSettingsPage_Description,
                                                      "TQA_Document_Types"));

            AddSettingsPage(new SettingsPageReference(new ProfileSettingsPage(settings, _tqaSettingsPageStrategy, _messageService),
                                                      "TranslationQualityProfileSettingsPage",
                                                      StringResources.TranslationQualityProfileSettingsPage_Name,
                                                      StringResources.TranslationQualityProfileSettingsPage_Description,
                                                      "TQA_Profiles"));
        }

        /// <summary>
        /// Wraps an empty page whose identifier, name and description are all the literal General,
        /// so these are not localized like the other pages' names.
        /// </summary>
        private SettingsPageReference CreateGeneralPage(string helpTopic)
        {
            var page = new BlankSettingsPage();
            const string pageName = "General";
            const string pageDescription = "General";
            return new SettingsPageReference(page, pageName, pageName, pageDescription, helpTopic);
        }
    }
}
