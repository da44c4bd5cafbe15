/*
 * Decides whether the selected project files may have their check-out cancelled. CanCancelCheckOut
 * tests one file, and AreFilesSupported applies it to a whole selection, so one failing file
 * rejects them all. A file qualifies only if its project has a publish operation in progress, it
 * is checked out but not online, and the merge rules on translatable files hold. SelectedFiles
 * exposes the selection that the base class keeps.
 */
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions.Conditions
{
    public class SelectedCancelCheckOutCondition: SelectedFileCondition, ISelectedCancelCheckOutCondition
    {
        public SelectedCancelCheckOutCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator) : base(projectManagementService, eventAggregator)
        {
            _conditionIsFor = ConditionIsFor.FileAndProject;
        }

        public IProjectFile[] SelectedFiles => _selectedFiles;

        public bool CanCancelCheckOut(IProjectFile file)
        {
            var publishOperation = file.Project.PublishProjectOperation;

            if (publishOperation == null || publishOperation.Status != PublicationStatus.InProgress)
            {
                return false;
            }

            if (!file.CheckedOut || file.IsCheckedOutOnline)
            {
                return false;
            }

            var projectFile = file as ITranslatableFile;

            if (projectFile != null)
            {
                // A translatable file whose merged file is still pending is refused.
                if (projectFile.MergedFile?.MergeState == MergeState.Pending)
                {
                    return false;
                }

                // A merged file itself passes only while its own merge is pending; files that are
                // neither translatable nor merged skip both checks.
                if (projectFile is IMergedTranslatableFile mergedProjectFile && mergedProjectFile.MergeState != MergeState.Pending)
                {
                    return false;
                }
            }

            return true;
        }

        protected override bool AreFilesSupported(IProjectFile[] files)
        {
            // All returns true on an empty array, so an empty selection counts as supported.
            return files.All(CanCancelCheckOut);
        }
    }
}
