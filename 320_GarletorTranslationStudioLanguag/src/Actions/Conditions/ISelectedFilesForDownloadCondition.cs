/*
 * Condition for downloading selected files, exposing the chosen project files and their project.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Actions.Conditions
{
    public interface ISelectedFilesForDownloadCondition : ICondition
    {
        IProjectFile[] Files { get; }

        IProject Project { get; }
    }
}
