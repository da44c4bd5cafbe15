/*
 * Wraps an IExecutingTaskFile and exposes its task, project, project file and settings as
 * factory-built wrapper objects. Reported messages are tagged with the project file's local path.
 */
namespace Garletor.ProjectAutomation.AutomaticTasks
{
    using System;
    using Garletor.Core.Settings;
    using ProjectApi;
    using Core;

    internal class ExecutingAutomaticTaskFile
    {

        readonly IExecutingTaskFile _file;

        internal ExecutingAutomaticTaskFile(IExecutingTaskFile file)
        {
            _file = file;
        }

        /// <summary>
        /// Builds a new wrapper on every read, so two reads give distinct objects.
        /// </summary>
        public ExecutingAutomaticTask Task
        {
            get
            {
                return new ExecutingAutomaticTask(_file.Task);
            }
        }

        public IProject Project
        {
            get
            {
                return ProjectFactory.CreateProject(_file.ProjectFile.Project);
            }
        }

        public ProjectFile ProjectFile
        {
            get
            {
                // Reads the Project getter, so each access also builds a fresh project through the
                // factory.
                return ProjectFactory.CreateProjectFile(this.Project, _file.LanguageFile);
            }
        }

        public ISettingsBundle SettingsBundle
        {
            get
            {
                return _file.TranslatableFile.Settings;
            }
        }

        /// <summary>
        /// Forwards to the wrapped file, filling in the local path.
        /// </summary>
        public void ReportMessage(string message, ProjectApi.MessageLevel level)
        {
            _file.ReportMessage(_file.ProjectFile.LocalFilePath, message, level);
        }

        public void ReportMessage(string message, ProjectApi.MessageLevel level, Exception exception)
        {
            _file.ReportMessage(_file.ProjectFile.LocalFilePath, message, level, exception);
        }

        /// <summary>
        /// Hands internal callers the wrapped object itself.
        /// </summary>
        internal IExecutingTaskFile Implementation
        {
            get
            {
                return _file;
            }
        }
    }
}
