using System;
using System.IO;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Converts the enumerations of the project file to those of the API and back, by name.
    /// </summary>
    internal static class EnumConvert
    {
        internal const string BilingualFileExtension = ".sdlxliff";

        public static FileRole ConvertFileRole(Xml.FileRole role)
        {
            return (FileRole)Enum.Parse(typeof(FileRole), role.ToString());
        }

        public static Xml.FileRole ConvertFileRole(FileRole role)
        {
            // A file opened in place is a translatable file of its in-place project.
            if (role == FileRole.InPlace)
            {
                return Xml.FileRole.Translatable;
            }
            return (Xml.FileRole)Enum.Parse(typeof(Xml.FileRole), role.ToString());
        }

        /// <summary>
        /// The project file's statuses are Pending, Started, Completed and Archived; a started
        /// project is in progress.
        /// </summary>
        public static ProjectStatus ConvertProjectStatus(Xml.ProjectStatus status)
        {
            return status == Xml.ProjectStatus.Started ? ProjectStatus.InProgress : (ProjectStatus)Enum.Parse(typeof(ProjectStatus), status.ToString());
        }

        public static Xml.ProjectStatus ConvertProjectStatus(ProjectStatus status)
        {
            switch (status)
            {
                case ProjectStatus.InProgress: return Xml.ProjectStatus.Started;
                case ProjectStatus.Completed: return Xml.ProjectStatus.Completed;
                case ProjectStatus.Archived: return Xml.ProjectStatus.Archived;
                default: return Xml.ProjectStatus.Pending;
            }
        }

        /// <summary>
        /// Statuses of older project files that the API has no name for read as invalid.
        /// </summary>
        public static TaskStatus ConvertTaskStatus(Xml.TaskStatus status)
        {
            TaskStatus result;
            return Enum.TryParse(status.ToString(), out result) ? result : TaskStatus.Invalid;
        }

        public static Xml.TaskStatus ConvertTaskStatus(TaskStatus status)
        {
            return (Xml.TaskStatus)Enum.Parse(typeof(Xml.TaskStatus), status.ToString());
        }

        public static bool IsBilingualFileName(string fileName)
        {
            return fileName != null && string.Equals(Path.GetExtension(fileName), BilingualFileExtension, StringComparison.OrdinalIgnoreCase);
        }
    }
}
