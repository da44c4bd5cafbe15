namespace Garletor.ProjectApi.Settings.SettingsPageStrategy
{
    /// <summary>
    /// Decides whether the settings page of the translation memory update task is enabled for a project, and otherwise the message and address it shows
    /// instead of its content.
    /// </summary>
    public interface ITranslationMemoryUpdateTaskSettingsPageStrategy
    {
        /// <summary>
        /// Whether the page is enabled for the project (null: the settings outside a project).
        /// </summary>
        bool IsPageEnabledFor(IProject project);

        /// <summary>
        /// The message shown in place of the page's content when the page is not enabled for the project.
        /// </summary>
        string GetDisabledMessageFor(IProject project);

        /// <summary>
        /// The address of the page's content for the project.
        /// </summary>
        string GetUrl(IProject project);
    }
}
