/*
 * Describes the condition behind the complete-task action on selected files, exposing the project,
 * the selected manual tasks and the files it was evaluated against.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Events;

namespace Garletor.TranslationStudio.LanguageCloud.Actions.Conditions
{
    public interface ISelectedFileForCompleteTaskCondition : ICondition
    {
        IProject Project { get; }

        IManualTask[] SelectedTasks { get; }

        IProjectFile[] Files { get; }

        /// <summary>
        /// Reports whether the action may run for the given files.
        /// </summary>
        bool IsActionEnabled(IProjectFile[] files);
    }
}
