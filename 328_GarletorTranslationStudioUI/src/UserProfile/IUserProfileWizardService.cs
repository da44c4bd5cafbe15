using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.UI.UserProfile
{
    /// <summary>
    /// The work the user profile wizard does when it ends: export, change or reset the user
    /// settings, with a backup first where the pages asked for one.
    /// </summary>
    public interface IUserProfileWizardService : IWizardBackendService
    {
    }
}
