using System;
using System.Linq;


namespace Garletor.ProjectApi
{
    /// <summary>
    /// represents a task that is in execution
    /// </summary>
    public interface IExecutingAutomaticTask : ITaskBase, IExecutionMessageReporter
    {
        /// <summary>
        /// gets the array of Files that are subject to execution by this task
        /// </summary>
        IExecutingTaskFile[] Files { get; }
        /// <summary>
        /// gets the project to which this execution belongs
        /// </summary>
        IProject Project { get; }
        /// <summary>
        /// Creates a report. For a task, a report is also an execution message reporter
        /// </summary>
        IReport CreateReport(ITaskTemplate taskTemplate, string name, string description, string data);
        /// <summary>
        /// Creates a report. For a task, a report is also an execution message reporter
        /// </summary>
        IReport CreateReport(ITaskTemplate taskTemplate, string name, string description, string data, ILanguageDirection languageDirection);
        /// <summary>
        /// add a file to follow-up tasks
        /// </summary>
        void AddFollowUpTaskFile(IProjectFile projectFile, FilePurpose filePurpose);
        /// <summary>
        /// whether to transfer input files to follow-up tasks or not
        /// </summary>
        bool TransferInputFilesToFollowUpTask { get; set; }
        /// <summary>
        /// whether the task runs on its files even where they look done already (as when a user
        /// runs it again on purpose)
        /// </summary>
        bool ForceProcessing { get; }
        /// <summary>
        /// Gets the working folder path
        /// </summary>
        String WorkingFolder { get; }
        /// <summary>
        /// gets the cahe used for getting language objects (tokenizers, etc) from project files throughout the task execution.
        /// </summary>
        ILanguageObjectsCache ObjectsCache { get; }
    }
}
