/*
 * Supplies the verification category as the settings path of the base project settings action,
 * which receives the window and project service unchanged.
 */
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class VerificationProjectSettingsAction : AbstractProjectSettingsAction
    {
        public VerificationProjectSettingsAction(
            IStudioWindow studioWindow,
            IProjectManagementService projectManagementService)
            : base(studioWindow, projectManagementService)
        {
        }

        protected override string[] Path => new[] { "VerificationSettingsCategory" };
    }
}
