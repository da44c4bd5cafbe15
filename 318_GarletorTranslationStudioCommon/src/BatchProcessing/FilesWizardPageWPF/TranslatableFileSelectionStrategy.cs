/*
 * Lets the wizard file list ask whether a project file may be selected, forwarding the question to
 * the shared wizard data with the file cast to ITranslatableFile, which is null for other kinds of
 * file.
 */
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.BatchProcessing.FilesWizardPageWPF
{
    public class TranslatableFileSelectionStrategy : IFileSelectionStrategy
    {
        private readonly IBatchProcessingSharedData _wizardData;

        public TranslatableFileSelectionStrategy(IBatchProcessingSharedData wizardData)
        {
            _wizardData = wizardData;
        }

        public bool CanSelectFile(IProjectFile file)
        {
            return _wizardData.CanSelectFile(file as ITranslatableFile);
        }
    }
}
