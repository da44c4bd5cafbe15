/*
 * A condition that also carries the selected project files and their project.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Interfaces
{
	public interface ISelectedFileCondition : ICondition
    {
        IProjectFile[] Files { get; }

        IProject Project { get; }
    }
}
