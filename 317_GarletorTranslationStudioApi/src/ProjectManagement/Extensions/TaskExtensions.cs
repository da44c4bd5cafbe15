using System.Linq;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Automatically resolves the file collection structure (references) into actual project files and adds them to the manual collaborative task as children project files.
        /// </summary>
        /// <param name="task">Task that will be updated with the actual merged task files.</param>
        public static void AddMergedFilesChildren(this IManualTask task)
        {
            // Only collaborative tasks are changed; other manual tasks are left untouched.
            if (!(task is IManualCollaborativeTask collaborativeTask))
            {
                return;
            }

            var filesRefs = collaborativeTask.Files.Select(file => file.ProjectFile);
            // Only merged files are expanded; their child files are added as translatable, next to
            // the merged entries.
            var mergedFiles = filesRefs.OfType<IMergedTranslatableFile>().SelectMany(file => file.ChildFiles);
            foreach (var mergedFile in mergedFiles)
            {
                collaborativeTask.AddFile(mergedFile, FilePurpose.Translatable);
            }
        }
    }
}
