using System;
using System.IO;
using System.Management.Automation;
using Garletor.ProjectApi.Implementation;

namespace Garletor.ProjectApi.Automation
{
    /// <summary>
    /// The base of the project API's cmdlets: it opens the projects provider of a projects folder,
    /// and writes progress and the messages of operations to the pipeline.
    /// </summary>
    public abstract class ProjectApiCmdlet : Cmdlet
    {
        /// <summary>
        /// The projects provider of the folder (its list of projects is kept there), opened for the
        /// current Windows user; an Application over a settings file in the folder keeps track of it.
        /// </summary>
        protected IProjectsProvider GetProjectsProvider(string projectsFolderPath)
        {
            if (string.IsNullOrEmpty(projectsFolderPath))
            {
                throw new ArgumentNullException("projectsFolderPath");
            }
            string folder = Path.GetFullPath(projectsFolderPath);
            Directory.CreateDirectory(folder);
            IApplication application = new Application(new ApplicationRepository(null, Path.Combine(folder, "ProjectApi.xml")));
            return application.GetProjectsProvider(new ProjectsProviderInfo { LocalDataFolder = folder, UserId = Environment.UserName });
        }

        /// <summary>
        /// Writes a line of progress (shown with -Verbose).
        /// </summary>
        protected void Log(string message)
        {
            WriteVerbose(message);
        }

        /// <summary>
        /// Writes the messages of an operation: errors as non-terminating errors, warnings as
        /// warnings and the rest as progress.
        /// </summary>
        protected void LogExecutionResult(IExecutionResult result)
        {
            if (result == null)
            {
                return;
            }
            foreach (IExecutionMessage message in result.Messages)
            {
                string text = string.IsNullOrEmpty(message.Source) ? message.Message : message.Source + ": " + message.Message;
                switch (message.Level)
                {
                    case MessageLevel.Error:
                        WriteError(new ErrorRecord(message.Exception ?? new ProjectApiException(text), "ProjectApiOperation", ErrorCategory.NotSpecified, null));
                        break;
                    case MessageLevel.Warning:
                        WriteWarning(text);
                        break;
                    default:
                        WriteVerbose(text);
                        break;
                }
            }
        }
    }
}
