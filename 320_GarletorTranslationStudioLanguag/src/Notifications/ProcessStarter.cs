namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    using Garletor.TranslationStudio.LanguageCloud.Interfaces;
    using System.Diagnostics;

    /// <summary>
    /// Wrapper for Process - to be used by unit tests.
    /// </summary>
    public class ProcessStarter : IProcessStarter
    {
        /// <summary>
        /// Opens the URL through the shell, which uses the default browser for web addresses.
        /// </summary>
        public void StartBrowser(string url)
        {
            Process.Start(url);
        }
    }
}
