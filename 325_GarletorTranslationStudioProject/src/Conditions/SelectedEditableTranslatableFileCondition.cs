/*
 * Decides whether the selected files can be opened for editing, and is exported through MEF as a
 * non-shared selected-file condition. A selection qualifies when the injected open-files validator
 * accepts the files together. If the validator refuses, the selection still qualifies when any one
 * file is a target file in an LC project whose task history holds a locally executable manual
 * task. The inherited base check is not consulted.
 */
using System.ComponentModel.Composition;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions
{
    [Export(typeof(ISelectedFileCondition))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SelectedEditableTranslatableFileCondition : SelectedFileCondition, Interfaces.ISelectedEditableTranslatableFileCondition
    {
        private readonly IOpenFilesValidator _openFileValidator;

        [ImportingConstructor]
        public SelectedEditableTranslatableFileCondition(IProjectManagementService projectManagementService, IOpenFilesValidator openFileValidator, IEventAggregator eventAggregator)
            : base(projectManagementService, eventAggregator)
        {
            _openFileValidator = openFileValidator;
        } 

        protected override bool AreFilesSupported(IProjectFile[] files)
        {
            // The validator runs first, and the per-file manual-task scan runs only when it
            // refuses. One qualifying file is enough to enable the whole selection; for an empty
            // array Any is false, so the validator alone decides.
            return _openFileValidator.CanOpenFiles(files)
                || files.Any(f => IsAManualTaskSelected(f));
        }

        protected virtual bool IsAManualTaskSelected(IProjectFile file)
        {
            // Only translatable files are examined, and every other file type returns false.
            ITranslatableFile translatableFile = file as ITranslatableFile;
            if (translatableFile == null)
            {
                return false;
            }

            if (translatableFile.IsSource)
            {
                // ignore source files
                return false;
            }

            // support this for LC projects only
            if (!translatableFile.Project.IsLCProject)
            {
                // Target files outside LC projects do not qualify through a manual task.
                return false;
            }

            // When TaskFileHistory is null, the null-conditional leaves the result null, which the
            // check below treats as no match. An entry counts only if its task is a manual task
            // that is locally executable.
            var manualTaskResults = translatableFile.TaskFileHistory?
                .Where(tf => tf.Task is IManualTask manualTask && manualTask.IsLocallyExecutable);

            // if we have at least one manual task file, then we actually can open it
            if (manualTaskResults != null && manualTaskResults.Any())
            {
                return true;
            }

            return false;
        }
    }
}
