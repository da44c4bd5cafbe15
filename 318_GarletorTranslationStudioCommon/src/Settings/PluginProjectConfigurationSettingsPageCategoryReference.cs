/*
 * Extends a plugin settings-category reference so that, once the category object is created, it
 * receives the project, project template or language direction it is shown for. The project
 * configuration is injected only when its runtime type matches. A configuration that is an
 * IProject goes to an IProjectAware category, and one that is an IProjectTemplate goes to an
 * IProjectTemplateAware category. The language direction is passed only through the four-argument
 * constructor; the three-argument one leaves it null, and then no direction is set.
 */
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.Common.Settings
{
    public class PluginProjectConfigurationSettingsPageCategoryReference : PluginSettingsPageCategoryReference
    {
        private readonly IProjectConfiguration _projectConfiguration;
        private readonly ILanguageDirection _languageDirection;

        public PluginProjectConfigurationSettingsPageCategoryReference(ISettingsPageCategory settingsPageCategory,
                                                          IExtension settingsPageCategoryExtension,
                                                          IProjectConfiguration projectConfiguration)
            : base(settingsPageCategory, settingsPageCategoryExtension)
        {
            _projectConfiguration = projectConfiguration;
        }

        public PluginProjectConfigurationSettingsPageCategoryReference(ISettingsPageCategory settingsPageCategory,
                                                          IExtension settingsPageCategoryExtension,
                                                          IProjectConfiguration projectConfiguration,
                                                          ILanguageDirection languageDirection)
            : base(settingsPageCategory, settingsPageCategoryExtension)
        {
            _projectConfiguration = projectConfiguration;
            _languageDirection = languageDirection;
        }
      
        protected override void OnSettingsPageCategoryCreated()
        {
            base.OnSettingsPageCategoryCreated();
            var settingsPageCategory = SettingsPageCategory;
            var projectAware = settingsPageCategory as IProjectAware;
            // The two checks are independent, so a configuration implementing both interfaces is
            // set as both project and template when the category supports both.
            var project = _projectConfiguration as IProject;
            if (projectAware != null && project != null)
            {
                projectAware.Project = project;
            }

            var projectTemplateAware = settingsPageCategory as IProjectTemplateAware;
            var projectTemplate = _projectConfiguration as IProjectTemplate;
            if (projectTemplateAware != null && projectTemplate != null)
            {
                projectTemplateAware.ProjectTemplate = projectTemplate;
            }

            // With no direction supplied, the category's direction property is never written.
            if (_languageDirection != null)
            {
                var languageDirectionAware = settingsPageCategory as ILanguageDirectionAware;
                if (languageDirectionAware != null)
                {
                    languageDirectionAware.LanguageDirection = _languageDirection;
                }
            }
        }
    }
}
