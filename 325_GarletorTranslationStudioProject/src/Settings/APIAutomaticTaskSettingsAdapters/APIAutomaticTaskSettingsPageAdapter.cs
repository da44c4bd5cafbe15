/*
 * Lets a settings page written against the MideLix API act as a core automatic-task settings page.
 * It wraps the API page in an APIToCoreSettingsPageAdapter and forwards control creation and the
 * reset, validate, save, cancel and dispose calls to it. The project, template and language
 * direction arrive through the aware interfaces, and the language direction's configuration is
 * split back into Project or ProjectTemplate.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using ApiMideLixApi = MideLix.API;
using CoreSettings = Garletor.Core.Settings;


namespace Garletor.TranslationStudio.ProjectManagement.Settings.APIAutomaticTaskSettingsAdapters
{
    [ExcludeFromCodeCoverage]
    internal class APIAutomaticTaskSettingsPageAdapter : CoreSettings.AbstractSettingsPage, IProjectAware, IProjectTemplateAware, ILanguageDirectionAware
    {
        /// <summary>
        /// All forwarded calls go to this wrapper rather than to the API page, so bundle conversion
        /// happens in one place.
        /// </summary>
        private readonly CoreSettings.ISettingsPage _settingsPage;
        private ILanguageDirection _languageDirection;

        public APIAutomaticTaskSettingsPageAdapter(ApiMideLixApi.Projects.Settings.AbstractSettingsPage settingsPage)
        {
            _settingsPage = new APIToCoreSettingsPageAdapter(settingsPage);
        }

        public IProject Project { get; set; }

        public IProjectTemplate ProjectTemplate { get; set; }

        public ILanguageDirection LanguageDirection
        {
            get => _languageDirection;
            set
            {
                _languageDirection = value;
                // Setting the direction also overwrites both Project and ProjectTemplate from its
                // configuration, replacing whatever was injected before.
                ProjectConfiguration = value.Configuration;
            }
        }

        /// <summary>
        /// Project wins when both are set. The setter uses as-casts, so a configuration that is a
        /// template but not a project leaves Project null and ProjectTemplate set, and the getter
        /// then returns the template.
        /// </summary>
        protected IProjectConfiguration ProjectConfiguration
        {
            get
            {
                if (Project != null)
                {
                    return Project;
                }
                
                if (ProjectTemplate != null)
                {
                    return ProjectTemplate;
                }

                return null;
            }
            set
            {
                Project = value as IProject;
                ProjectTemplate = value as IProjectTemplate;
            }
        }

        public CoreSettings.ISettingsBundle SettingsBundle
        {
            // Reads back through the wrapper, which unwraps the core bundle from the
            // CoreSettingsBundleAdapter it holds.
            get => (CoreSettings.ISettingsBundle)_settingsPage.DataSource;
            set => _settingsPage.DataSource = value;
        }

        public override object GetControl()
        {
            // The base page's data source is pushed down first so that the wrapped API page has a
            // bundle adapter before its control is built.
            _settingsPage.DataSource = DataSource;
            return _settingsPage.GetControl();
        }

        public override void Dispose()
        {
            _settingsPage.Dispose();
        }

        public override void ResetToDefaults()
        {
            _settingsPage.ResetToDefaults();
        }

        public override bool ValidateInput()
        {
            return _settingsPage.ValidateInput();
        }

        public override void Save()
        {
            _settingsPage.Save();
        }

        public override void Cancel()
        {
            _settingsPage.Cancel();
        }
    }
}
