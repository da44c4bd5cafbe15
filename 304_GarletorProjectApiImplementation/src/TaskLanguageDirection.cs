/*
 * Reports a scheduled task's progress for one language direction. It takes only the task files
 * whose project file is a language file of this direction, matched by Guid. The direction is
 * complete when all of those files are, and failed when any is. The result is the whole task's
 * result.
 */
using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A language direction a task works on.
    /// </summary>
    public class TaskLanguageDirection : ITaskLanguageDirection
    {
        private readonly ScheduledTask _task;

        internal TaskLanguageDirection(ScheduledTask task, ILanguageDirection languageDirection)
        {
            _task = task;
            LanguageDirection = languageDirection;
        }

        public ILanguageDirection LanguageDirection { get; private set; }

        /// <summary>
        /// Complete when every file of the task in this language direction is.
        /// </summary>
        public bool IsComplete
        {
            // All returns true on an empty set, so a direction with no matching files counts as
            // complete.
            get { return Files.All(f => f.IsComplete); }
        }

        public IExecutionResult Result
        {
            get { return _task.Result; }
        }

        public bool IsFailed
        {
            get { return Files.Any(f => f.IsFailed); }
        }

        private System.Collections.Generic.IEnumerable<ITaskFile> Files
        {
            get
            {
                // The filter runs again on every access; nothing is cached.
                return _task.Files.Where(f =>
                {
                    ILanguageFile file = f.ProjectFile as ILanguageFile;
                    // Files that are not language files, or that have no direction, are left out.
                    return file != null && file.LanguageDirection != null && file.LanguageDirection.Guid == LanguageDirection.Guid;
                });
            }
        }
    }
}
