namespace Garletor.MultiTerm.Desktop.Platform.Services
{
    /// <summary>
    /// Looks for a newer version of the application through the update client, by hand or automatically.
    /// </summary>
    public interface IUpdateService : IService
    {
        /// <summary>
        /// False where group policy turns checking off or no update client is installed.
        /// </summary>
        bool CheckForUpdateEnabled { get; }

        /// <summary>
        /// The user's choice to check for updates at start.
        /// </summary>
        bool AutomaticCheckForUpdateUserSettingEnabled { get; set; }

        /// <summary>
        /// The user's choice to download updates as soon as they are found.
        /// </summary>
        bool AutomaticallyDownloadUpdateOptionChecked { get; set; }

        void CheckForUpdate(UpdateClientParameters parameters);
    }
}
