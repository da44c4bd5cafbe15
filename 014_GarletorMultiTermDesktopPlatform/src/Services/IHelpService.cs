namespace Garletor.MultiTerm.Desktop.Platform.Services
{
    /// <summary>
    /// Opens the help for a help topic.
    /// </summary>
    public interface IHelpService : IService
    {
        void ShowContextHelp(string helpTopic);

        /// <summary>
        /// True to open help pages in the browser window already open.
        /// </summary>
        bool UseCurrentBrowser { get; set; }

        /// <summary>
        /// Sets the file that maps help topics to help pages.
        /// </summary>
        void SetMapLocation(string mapLocation);
    }
}
