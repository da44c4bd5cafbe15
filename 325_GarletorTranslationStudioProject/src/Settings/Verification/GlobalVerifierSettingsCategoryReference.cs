/*
 * Wraps one global verifier as a settings page category reference. It uses the verifier's
 * ToString() result as the id and its name, description and icon for display. It also hands the
 * project or template configuration to each category created from it when that category asks for
 * one.
 */
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.Verification.Api;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Verification
{
    internal class GlobalVerifierSettingsCategoryReference : SettingsPageCategoryReference<GlobalVerifierSettingsCategory>
    {
        private readonly IProjectConfiguration _projectConfiguration;

        public GlobalVerifierSettingsCategoryReference(IGlobalVerifier verifier, IProjectConfiguration projectConfiguration)
            : base(verifier.ToString(), verifier.Name, verifier.Description)
        {
            GlobalVerifier = verifier;
            _projectConfiguration = projectConfiguration;
            Icon = verifier.Icon;
        }

        public IGlobalVerifier GlobalVerifier
        {
            get; set;
        }

        protected override void OnSettingsPageCategoryCreated(GlobalVerifierSettingsCategory category)
        {
            base.OnSettingsPageCategoryCreated(category);

            // A configuration that is both an IProject and an IProjectTemplate fills both
            // properties if the category implements both interfaces. A configuration of the other
            // type leaves the property untouched.
            if (category is IProjectAware)
            {
                var project = _projectConfiguration as IProject;
                if (project != null)
                {
                    ((IProjectAware)category).Project = project;
                }
            }

            if (category is IProjectTemplateAware)
            {
                var template = _projectConfiguration as IProjectTemplate;
                if (template != null)
                {
                    ((IProjectTemplateAware)category).ProjectTemplate = template;
                }

            }
        }
    }
}
