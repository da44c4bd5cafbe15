namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    using Garletor.Desktop.Platform.Services;
    using System.Diagnostics;

    /// <summary>
    /// Wrapper for Process - to be used by unit tests.
    /// </summary>
    public class ProcessStarter : IProcessStarter
    {
        /// <summary>
        /// Starts a program, document or folder through the shell.
        /// </summary>
        public void Start(string fileName)
        {
            Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
        }

        /// <summary>
        /// Opens a document with the program the shell associates, in the document's folder.
        /// </summary>
        public void OpenFile(string filePath)
        {
            Process.Start(new ProcessStartInfo(filePath) { WorkingDirectory = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(filePath)), UseShellExecute = true });
        }

        /// <summary>
        /// Opens the URL through the shell, which uses the default browser for web addresses.
        /// </summary>
        public void StartBrowser(string url)
        {
            Process.Start(url);
        }
    }
}
