/*
 * Page-level counterpart of the category reference: once a plugin settings page is created, it is
 * given the project, the project template and, if one was supplied, the language direction it
 * belongs to. The project is set only when the page is IProjectAware and the configuration is an
 * IProject. The template is cast from the same configuration. A language direction exists only
 * when the four-argument constructor was used.
 */
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.Common.Settings
{
    public class PluginProjectConfigurationSettingsPageReference : PluginSettingsPageReference
    {
        /// <summary>
        /// Held as the common configuration type; whether it is a project or a template is decided
        /// only by the casts in OnSettingsPageCreated.
        /// </summary>
        private readonly IProjectConfiguration _projectConfiguration;
        private readonly ILanguageDirection _languageDirection;

        public PluginProjectConfigurationSettingsPageReference(ISettingsPageCategory settingsPageCategory,
                                                          IExtension settingsPageExtension,
                                                          IProjectConfiguration projectConfiguration)
            : base(settingsPageCategory, settingsPageExtension)
        {
            _projectConfiguration = projectConfiguration;
        }

        public PluginProjectConfigurationSettingsPageReference(ISettingsPageCategory settingsPageCategory,
                                                          IExtension settingsPageExtension,
                                                          IProjectConfiguration projectConfiguration,
                                                          ILanguageDirection languageDirection)
            : base(settingsPageCategory, settingsPageExtension)
        {
            _projectConfiguration = projectConfiguration;
            _languageDirection = languageDirection;
        }

        protected override void OnSettingsPageCreated()
        {
            base.OnSettingsPageCreated();
            var settingsPage = SettingsPage;
            var projectAware = settingsPage as IProjectAware;
            var project = _projectConfiguration as IProject;
            if (projectAware != null && project != null)
            {
                projectAware.Project = project;
            }
            var projectTemplateAware = settingsPage as IProjectTemplateAware;
            var projectTemplate = _projectConfiguration as IProjectTemplate;
            if (projectTemplateAware != null)
            {
                projectTemplateAware.ProjectTemplate = projectTemplate;
            }
            // A null direction, as left by the three-argument constructor, means the page's
            // direction property is never written.
            if (_languageDirection != null)
            {
                var languageDirectionAware = settingsPage as ILanguageDirectionAware;
                if (languageDirectionAware != null)
                {
                    languageDirectionAware.LanguageDirection = _languageDirection;
                }
            }
        }
    }
}
