/*
 * Each public property passes a filter to LastTaskFile, which searches the project's manual tasks
 * for this file. Tasks are sorted by assignment time and their files flattened in that order, so
 * the file found in the most recently assigned matching task wins. Null comes back when no
 * matching task holds this file.
 */
using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A project file that is localized: it goes through the project's manual tasks.
    /// </summary>
    public class LocalizableFile : LanguageFile, ILocalizableFile
    {
        internal LocalizableFile(Project project, Xml.ProjectFile xmlProjectFile, Xml.LanguageFile xmlLanguageFile)
            : base(project, xmlProjectFile, xmlLanguageFile)
        {
        }

        public IManualTaskFile LastTaskFileAssignedByMe
        {
            get { return LastTaskFile(t => Equals(t.AssignedBy, ProjectImpl.ProjectsProvider.UserProvider.CurrentUser), false); }
        }

        public IManualTaskFile LastTaskFileAssignedToMe
        {
            get { return LastTaskFile(t => Equals(t.AssignedTo, ProjectImpl.ProjectsProvider.UserProvider.CurrentUser), false); }
        }

        /// <summary>
        /// Same as LastTaskFileAssignedToMe, but tasks that are not locally executable are left
        /// out.
        /// </summary>
        public IManualTaskFile LastLocalTaskFileAssignedToMe
        {
            get { return LastTaskFile(t => Equals(t.AssignedTo, ProjectImpl.ProjectsProvider.UserProvider.CurrentUser), true); }
        }

        /// <summary>
        /// The file in the most recent manual task that is not completed.
        /// </summary>
        public ITaskFile CurrentTaskFile
        {
            get { return LastTaskFile(t => t.Status != TaskStatus.Completed, false); }
        }

        /// <summary>
        /// OrderBy is stable, so tasks with equal AssignedAt keep their ManualTasks order.
        /// Unassigned tasks report DateTime.MinValue and sort first, so any assigned match beats
        /// them. Files are matched by their project file's Guid; files without a project file are
        /// skipped.
        /// </summary>
        private IManualTaskFile LastTaskFile(System.Func<IManualTask, bool> filter, bool localOnly)
        {
            return ProjectImpl.ManualTasks
                .Where(t => filter(t) && (!localOnly || t.IsLocallyExecutable))
                .OrderBy(t => t.AssignedAt)
                .SelectMany(t => t.Files)
                .LastOrDefault(f => f.ProjectFile != null && f.ProjectFile.Guid == Guid);
        }
    }
}
