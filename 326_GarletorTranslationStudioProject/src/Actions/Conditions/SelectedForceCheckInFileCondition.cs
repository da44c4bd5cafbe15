/*
 * Decides whether selected project files can be force checked in, and requires every file in a
 * selection to pass CanForceCheckIn. The project must allow the force check-in operation, the file
 * must be checked out online, and the merge rules must hold. A localizable source language file
 * that has no target language files is refused.
 */
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions.Conditions
{
    public class SelectedForceCheckInFileCondition : SelectedFileCondition, ISelectedForceCheckInFileCondition
    {
        public SelectedForceCheckInFileCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator) : base(projectManagementService, eventAggregator)
        {
            _conditionIsFor = ConditionIsFor.FileAndProject;
        }

        public bool CanForceCheckIn(IProjectFile file)
        {
            var allowsForceCheckIn = file.Project.AllowsOperation("ForceCheckInOperation");
            if (!allowsForceCheckIn)
            {
                return false;
            }

            // Only a source file with no target language files is refused here; a source file that
            // has targets, or a file with another role, goes on to the later checks.
            if (file is ILanguageFile langFile && langFile.FileRole == FileRole.Localizable && langFile.IsSource && !langFile.HasTargetLanguageFiles)
            {
                return false;
            }

            if (!file.CheckedOut)
            {
                return false;
            }

            // Cancel check-out refuses files checked out online, but this path requires one.
            if (!file.IsCheckedOutOnline)
            {
                return false;
            }

            if (file is ITranslatableFile projectFile)
            {
                if (projectFile.MergedFile?.MergeState == MergeState.Pending)
                {
                    return false;
                }

                if (projectFile is IMergedTranslatableFile mergedProjectFile && mergedProjectFile.MergeState != MergeState.Pending)
                {
                    return false;
                }
            }

            return true;
        }

        protected override bool AreFilesSupported(IProjectFile[] files)
        {
            return files.All(CanForceCheckIn);
        }
    }
}
