using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectApi;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Garletor.TranslationStudio.Api.Common
{
    public class OpenFilesValidator : IOpenFilesValidator
    {
        /// <summary>
        /// A file must be translatable and not a source file. Cloud project files also need at
        /// least one open, locally executable task. A merged container must itself be in the Merged
        /// state.
        /// </summary>
        public bool CanOpenFileInEditor(IProjectFile file, bool allowChildFilesOfMerged)
        {
            var tFile = file as ITranslatableFile;
            if (tFile == null)
            {
                return false;
            }

            if (tFile.IsSource)
            {
                return false;
            }

            var project = tFile.Project;

            // check that there is at least one activity not completed on the translatable file
            if (project.IsLCProject)
            {
                // If TaskFileHistory is null, this sequence is null and the file cannot be opened.
                var isReadyToOpen = tFile.TaskFileHistory?
                                         .Where(t => CanOpenCloudTask(t))
                                         .Select(t => t.Task as IManualTask);

                if (isReadyToOpen == null || !isReadyToOpen.Any())
                    return false;
            }

            if (!allowChildFilesOfMerged)
            {
                // Child files (not merged files) are not allowed to be opened as they need to be worked in context of their merged parent
                var tFileAsMergedFile = tFile.MergedFile;
                // A file that belongs to a merged parent in the Merged state is refused unless the
                // caller allows child files.
                if (tFileAsMergedFile != null && tFileAsMergedFile.MergeState == MergeState.Merged)
                {
                    return false;
                }
            }

            var tFileAsMergedTranslatableFile = tFile as IMergedTranslatableFile;
            if (tFileAsMergedTranslatableFile != null && tFileAsMergedTranslatableFile.MergeState != MergeState.Merged)
            {
                return false;
            }

            return true;
        }

        public List<IProjectFile> GetInvalidFiles(IEnumerable<IProjectFile> files)
        {
            // Files are grouped by their validity on their own. The false key holds the files that
            // are invalid.
            var invalidFilesGroups = files.GroupBy(f => CanOpenFileInEditor(f, false)).ToDictionary(g => g.Key,
                g => g.ToList());

            // merged files are also invalid when several files are selected
            if (files.Count() > 1 && invalidFilesGroups.ContainsKey(false) && invalidFilesGroups.ContainsKey(true))
                invalidFilesGroups[false].AddRange(invalidFilesGroups[true].Where(f => f is IMergedTranslatableFile));

            return !invalidFilesGroups.ContainsKey(false) ? new List<IProjectFile>() : invalidFilesGroups[false];
        }

        public bool CanOpenFiles(IEnumerable<IProjectFile> files)
        {
            // we should be ok to open multiple files in one go,
            // only them being valid per se isn't sufficient..
            bool canOpen = files.All(f => CanOpenFileInEditor(f, false));

            // check whether the files can be opened together
            canOpen = canOpen && CanOpenMultipleFiles(files);

            return canOpen;
        }

        private bool CanOpenMultipleFiles(IEnumerable<IProjectFile> files)
        {
            bool canOpen = true;

            // if we're dealing with a group of files, we should not allow entire merged files...
            // actually we should enforce that the child files of the merged file to be selected but not the merged file itself
            if (files.Count() > 1)
            {
                // With several files selected, any merged container blocks the whole selection.
                // Only its child files may be opened together.
                canOpen = !files.Any(file => file is IMergedTranslatableFile);
            }

            return canOpen;
        }

        private bool CanOpenCloudTask(ITaskFile taskFile)
        {
            var task = taskFile.Task as IManualTask;

            // A task counts only when it is a manual task that is unfinished, can run locally and
            // comes from an imported template.
            return task != null &&
                   !taskFile.IsComplete &&
                   task.IsLocallyExecutable &&
                   task.ManualTaskTemplate.IsImported;
        }
    }
}
