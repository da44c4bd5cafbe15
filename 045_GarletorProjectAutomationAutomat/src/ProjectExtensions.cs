/*
 * Builds the automation API's ProjectInfo from a project API project by copying its identity,
 * folder and languages. The target languages come one per language direction, and a due date of
 * DateTime.MaxValue is reported as null, meaning no due date.
 */
namespace Garletor.ProjectAutomation.AutomaticTasks
{
    using System;
    using System.Linq;
    using Core;

    /// <summary>
    /// The details of a project as the automation API gives them.
    /// </summary>
    public static class ProjectExtensions
    {
        public static ProjectInfo GetProjectInfo(this ProjectApi.IProject project)
        {
            return new ProjectInfo
            {
                Id = project.Guid,
                Name = project.Name,
                Description = project.Description,
                LocalProjectFolder = project.LocalDataFolder,
                SourceLanguage = project.SourceLanguage,
                TargetLanguages = project.LanguageDirections.Select(direction => direction.TargetLanguage).ToArray(),
                DueDate = project.DueDate == DateTime.MaxValue ? null : project.DueDate
            };
        }
    }
}
