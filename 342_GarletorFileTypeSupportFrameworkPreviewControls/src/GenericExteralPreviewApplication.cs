using System;
using System.ComponentModel;
using System.Diagnostics;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.PreviewControls
{
    /// <summary>
    /// Opens the preview file in an application outside the program: the one at <see cref="ApplicationPath"/>,
    /// or, when that is empty, the application the system opens files of its kind with.
    /// </summary>
    public class GenericExteralPreviewApplication : ISingleFilePreviewApplication, IDisposable
    {
        private Process _process;

        ~GenericExteralPreviewApplication()
        {
            Dispose(false);
        }

        /// <summary>
        /// The program that shows the file; empty for the one the system associates with the file.
        /// </summary>
        public string ApplicationPath { get; set; } = string.Empty;

        /// <summary>
        /// When set, <see cref="PreviewClosed"/> is raised once the launched application exits.
        /// </summary>
        public bool MonitorApplicationExit { get; set; }

        public TempFileManager PreviewFile { get; set; }

        public event EventHandler<PreviewClosedEventArgs> PreviewClosed;

        public virtual void Launch()
        {
            if (PreviewFile == null)
            {
                throw new InvalidOperationException("No preview file has been set.");
            }
            ReleaseProcess();
            _process = LaunchApplicationForFile(PreviewFile);
            if (_process != null && MonitorApplicationExit)
            {
                _process.EnableRaisingEvents = true;
                _process.Exited += Process_Exited;
            }
        }

        public virtual void NotifyCanClose()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseProcess();
            }
        }

        /// <summary>
        /// Starts the application for the file, giving the process started (or null when the system hands the
        /// file to an application already running).
        /// </summary>
        protected virtual Process LaunchApplicationForFile(TempFileManager managedTempFile)
        {
            var startInfo = string.IsNullOrEmpty(ApplicationPath)
                ? new ProcessStartInfo(managedTempFile.FilePath) { UseShellExecute = true }
                : new ProcessStartInfo(ApplicationPath, GetArguments(managedTempFile.FilePath)) { UseShellExecute = false };
            try
            {
                return Process.Start(startInfo);
            }
            catch (Win32Exception ex)
            {
                throw new FileTypeSupportException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The command line the application at <see cref="ApplicationPath"/> is given.
        /// </summary>
        protected virtual string GetArguments(string filePath)
        {
            return "\"" + filePath + "\"";
        }

        protected void OnPreviewClosed(object sender, PreviewClosedEventArgs e)
        {
            PreviewClosed?.Invoke(sender, e);
        }

        private void Process_Exited(object sender, EventArgs e)
        {
            OnPreviewClosed(this, new PreviewClosedEventArgs(this));
        }

        private void ReleaseProcess()
        {
            if (_process == null)
            {
                return;
            }
            _process.Exited -= Process_Exited;
            _process.Dispose();
            _process = null;
        }
    }
}
