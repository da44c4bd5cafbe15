/*
 * Decides whether the selected project files can be opened for editing. The selection qualifies
 * when the open-files validator accepts it, or when any file is an LC project's target
 * translatable file with a locally executable manual task in its history.
 */
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    public class SelectedEditableTranslatableFileCondition : SelectedFileCondition
    {
        private readonly IOpenFilesValidator _openFileValidator = new OpenFilesValidator();

        public SelectedEditableTranslatableFileCondition(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }

        protected override bool AreFilesSupported(IProjectFile[] files)
        {
            // One file with a qualifying manual task makes the whole selection supported, even
            // when the validator rejects the others.
            return _openFileValidator.CanOpenFiles(files) ||
                   files.Any(f => IsAManualTaskSelected(f));
        }

        /// <summary>
        /// Checks if the XLF file has a local executable task.
        /// </summary>
        protected virtual bool IsAManualTaskSelected(IProjectFile file)
        {
            var translatableFile = file as ITranslatableFile;
            if (translatableFile == null)
            {
                return false;
            }

            if (translatableFile.IsSource)
            {
                return false;
            }

            // Target files of projects that are not LC projects do not qualify through a manual
            // task.
            if (!translatableFile.Project.IsLCProject)
            {
                return false;
            }

            // A null TaskFileHistory leaves manualTasks null, so the method returns false. The
            // pattern keeps only tasks that are IManualTask with IsLocallyExecutable true.
            var manualTasks = translatableFile.TaskFileHistory?.Where(tf => tf.Task is IManualTask {IsLocallyExecutable: true});

            return manualTasks != null && manualTasks.Any();
        }
    }
}
