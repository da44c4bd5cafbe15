/*
 * Downloads one numbered server version of a language file to a destination path as a background
 * job. Byte progress and cancellation are relayed through the job context. When the download
 * replaces the current version, the job then runs the translation-count automatic task on that
 * file. The first error from that task is turned into an exception.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
    internal class GetSpecificVersionJob : AbstractJobRequest
    {
        private readonly IProject _project;
        private readonly ILanguageFile _languageFile;
        private readonly int _versionNumber;
        private readonly string _destinationPath;
        private readonly bool _overwritingCurrentVersion;

        public GetSpecificVersionJob(IProject project, ILanguageFile languageFile, int versionNumber, string destinationPath, bool overwritingCurrentVersion) :
        base(StringResources.GetLatestVersionAction_Downloading, true)
        {
            // The three references are checked here, so a null fails at construction rather than
            // later inside Execute. The version number is not checked.
            if (project == null)
                throw new ArgumentNullException("project");
            if (languageFile == null)
                throw new ArgumentNullException("languageFile");
            if (destinationPath == null)
                throw new ArgumentNullException("destinationPath");

            _project = project;
            _languageFile = languageFile;
            _versionNumber = versionNumber;
            _destinationPath = destinationPath;
            _overwritingCurrentVersion = overwritingCurrentVersion;
        }

        public override void Execute(IJobExecutionContext context)
        {
            // The handler turns bytes into a percentage and formats a message with both byte
            // counts. For example, 250 of 1000 bytes gives 250*100/1000 = 25.
            EventHandler<DataTransferEventArgs> handler = (sender, args) =>
            {
                if (ReportsProgress)
                {
                    context.ReportProgress((int)(args.BytesTransferred * 100 / args.TotalBytes),
                        string.Format(StringResources.DownloadFileProgress, args.BytesTransferred,
                        args.TotalBytes));

                    // Cancellation is passed back through the event args on each progress event,
                    // and only while ReportsProgress is true.
                    if (context.CancelRequested)
                    {
                        args.Cancel = true;
                    }
                }
            };

            // The operation receives the language file's Guid rather than the file object,
            // together with the destination path and version number.
            _project.ExecuteOperation("DownloadSpecificServerFileVersionOperation", _destinationPath, _languageFile.Guid,
                _versionNumber, handler);

            // recalculate the word counts if needed 
            if (_overwritingCurrentVersion)
            {
                var wordCountTemplate = _project.ProjectsProvider.Workflow.GetTaskTemplateById("Garletor.ProjectApi.AutomaticTasks.TranslationCount");
                var task = _project.CreateNewAutomaticTask(wordCountTemplate, new IProjectFile[] { _languageFile });
                task.Start();
                // Only the first error-level message is thrown, with its exception as the inner
                // exception. If HasErrors is set but no message has Error level, nothing is
                // thrown.
                if (task.Result.HasErrors)
                {
                    var msg = task.Result.Messages.Where(message => message.Level == MessageLevel.Error).FirstOrDefault();
                    if (msg != null)
                        throw new Exception(msg.Message, msg.Exception);
                }
            }
        }
    }
}
