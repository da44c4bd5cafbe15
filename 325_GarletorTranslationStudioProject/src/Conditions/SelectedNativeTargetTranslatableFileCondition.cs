/*
 * Decides whether the selected files qualify for reverting native target files. It first checks a
 * project operation permission, then checks each file's type, revision and merge state. The
 * constructor sets the condition to apply to the selection.
 */
using System.Linq;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;
using ISelectedNativeTargetTranslatableFileCondition = Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces.ISelectedNativeTargetTranslatableFileCondition;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions
{
    public class SelectedNativeTargetTranslatableFileCondition : SelectedFileCondition, ISelectedNativeTargetTranslatableFileCondition
    {
        public SelectedNativeTargetTranslatableFileCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator) : base(projectManagementService, eventAggregator)
        {
            _conditionIsFor = ConditionIsFor.Selected;
        }
        protected override bool AreFilesSupported(IProjectFile[] files)
        {
            // A null Project turns the comparison into null == false, which is false, so the
            // permission check is skipped.
            if (Project?.AllowsOperation("RevertFilesToGarletorXliffProjectOperation") == false)
            {
                return false;
            }

            // A single null entry rejects the whole selection.
            if (files == null || files.Any(file => file == null))
            {
                return false;
            }
            // Every file must pass. An empty array passes because All returns true when there are
            // no elements.
            return files.All(file =>
            {
                if (!(file is ITranslatableFile translatableFile))
                {
                    return false;
                }
                if (translatableFile.TaskFileType != TaskFileType.NativeTarget)
                {
                    return false;
                }
                // Files whose latest revision is already bilingual are excluded. A null revision
                // does not exclude the file.
                if (translatableFile.LatestRevision?.IsBilingual == true)
                {
                    return false;
                }
                var mergedFile = translatableFile.MergedFile;
                // A native target file whose merged parent is already in the Merged state is
                // rejected.
                if (mergedFile != null && mergedFile.MergeState == MergeState.Merged)
                {
                    return false;
                }
                // A file that is itself a merged file passes only in the Merged state. Other files
                // pass this check.
                return !(file is IMergedTranslatableFile mergedTranslatable) || mergedTranslatable.MergeState == MergeState.Merged;
            });
        }
    }
}
