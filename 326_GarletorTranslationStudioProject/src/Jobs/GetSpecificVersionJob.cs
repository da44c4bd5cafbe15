/*
 * Downloads one chosen server version of a language file to a destination path, passing the
 * project operation a handler that reports byte progress and forwards cancellation. The
 * constructor rejects null inputs and stores them; Execute uses them in one run. When the download
 * replaces the current version, Execute then creates and runs a translation count automatic task
 * on that file alone. It turns the task's first Error-level message into an exception.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
    internal class GetSpecificVersionJob : AbstractJobRequest
    {
        /// <summary>
        /// All fields are assigned once in the constructor and only read by Execute.
        /// </summary>
        private readonly IProject _project;
        private readonly ILanguageFile _languageFile;
        private readonly int _versionNumber;
        private readonly string _destinationPath;
        private readonly bool _overwritingCurrentVersion;

        /// <summary>
        /// Constructs a new GetSpecificVersionJob request.
        /// </summary>
        /// <param name="project">The project to get the file from.</param>
        /// <param name="languageFile">The file to get the latest version for.</param>
        /// <param name="versionNumber">The version number to be get</param>
        /// <param name="destinationPath">The destination path.</param>
        /// <param name="overwritingCurrentVersion">Whether the downloaded version replaces the current version.</param>
        public GetSpecificVersionJob(IProject project, ILanguageFile languageFile, int versionNumber, string destinationPath, bool overwritingCurrentVersion)
          : base(StringResources.GetLatestVersionAction_Downloading, true)
        {
            // Null references are rejected here rather than surfacing later inside Execute;
            // versionNumber is not range-checked.
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }
            if (languageFile == null)
            {
                throw new ArgumentNullException("languageFile");
            }
            if (destinationPath == null)
            {
                throw new ArgumentNullException("destinationPath");
            }

            _project = project;
            _languageFile = languageFile;
            _versionNumber = versionNumber;
            _destinationPath = destinationPath;
            _overwritingCurrentVersion = overwritingCurrentVersion;
        }

        public override void Execute(IJobExecutionContext context)
        {
            // The download operation calls this handler as bytes arrive, e.g. 512 of 2048 bytes
            // gives 512*100/2048 = 25 percent.
            EventHandler<DataTransferEventArgs> eventHandler = (sender, args) =>
            {
                if (ReportsProgress)
                {
                    // ReSharper disable once PossibleLossOfFraction
                    context.ReportProgress((int)((args.BytesTransferred * 100) / (args.TotalBytes)),
                      String.Format(StringResources.DownloadFileProgress, args.BytesTransferred, args.TotalBytes));
                    // Cancellation is cooperative: setting args.Cancel asks the transfer to stop,
                    // and this check sits inside the ReportsProgress branch, so it is only reached
                    // when progress is reported.
                    if (context.CancelRequested)
                    {
                        args.Cancel = true;
                    }
                }
            };

            // The arguments go in the order destination path, file Guid, version number, progress
            // handler after the operation name.
            _project.ExecuteOperation("DownloadSpecificServerFileVersionOperation", _destinationPath, _languageFile.Guid,
                                      _versionNumber, eventHandler);

            if (_overwritingCurrentVersion)
            {
                // The template is looked up by its id string, and the task is built for this
                // single file.
                var taskTemplate = _project.ProjectsProvider.Workflow.GetTaskTemplateById("Garletor.ProjectApi.AutomaticTasks.TranslationCount");
                var task = _project.CreateNewAutomaticTask(taskTemplate, new IProjectFile[] { _languageFile });
                // 304's tasks don't start themselves: its task executer runs them.
                new Garletor.ProjectApi.Implementation.AutomaticTaskExecuter(task).Execute();
                // If HasErrors is true but no message has Error level, nothing is thrown and the
                // job ends normally.
                if (task.Result.HasErrors)
                {
                    var firstError = task.Result.Messages.FirstOrDefault(msg => msg.Level == MessageLevel.Error);

                    if (firstError != null)
                    {
                        // The message's own exception is kept as the inner exception so its
                        // details survive.
                        throw new Exception(firstError.Message, firstError.Exception);
                    }
                }
            }
        }
    }
}
