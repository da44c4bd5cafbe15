/*
 * Task-selection condition for completing tasks that also exposes the project the selected tasks
 * belong to.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Actions.Conditions
{
    public interface ISelectedTasksForCompleteTasksCondition : ISelectedTaskCondition
    {
        IProject Project { get; }
    }
}
