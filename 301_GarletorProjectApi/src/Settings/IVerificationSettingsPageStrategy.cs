namespace Garletor.ProjectApi.Settings.SettingsPageStrategy
{
    /// <summary>
    /// Defines the contract used by the Verification settings page 
    /// to determine its Url and whether it should be enabled or not 
    /// for a particular Studio project.
    /// </summary>
    public interface IVerificationSettingsPageStrategy
    {
        /// <summary>
        /// Indicates whether the Verification settings page should be enabled
        /// for the specified project.
        /// </summary>
        /// <param name="project">The project for which the Verification settings 
        /// page will be displayed.</param>
        /// <returns><code>true</code> if the settings page is enabled, 
        /// <code>false</code> if it is not.</returns>
        bool IsPageEnabledFor(IProject project);

        /// <summary>
        /// Provides a message that is displayed when the 
        /// Verification settings page is not enabled for 
        /// the specified project.
        /// </summary>
        /// <param name="project">The project for which the Verification 
        /// settings page is not enabled.</param>
        /// <returns>The message that will be displayed instead of the 
        /// settings page content.</returns>
        string GetDisabledMessageFor(IProject project);

        /// <summary>
        /// Provides the Url that points to the content that will be 
        /// displayed in the Verification settings page.
        /// </summary>
        /// <param name="project">The project for which the Verification 
        /// settings page will be displayed.</param>
        /// <returns>The Url that identifies the content displayed 
        /// in the Verification settings page.</returns>
        string GetUrl(IProject project);
    }
}
