/*
 * Selected-file condition for releasing a task, holding one settable selected manual task
 * alongside the file-based enabled check.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Events;


namespace Garletor.TranslationStudio.LanguageCloud.Actions.Conditions
{
    public interface ISelectedFileForReleaseTaskCondition : ISelectedFileCondition
    {
        IManualTask SelectedTask { get; set; }

        /// <summary>
        /// Decides enablement from the given project files.
        /// </summary>
        bool IsActionEnabled(IProjectFile[] files);
    }
}
