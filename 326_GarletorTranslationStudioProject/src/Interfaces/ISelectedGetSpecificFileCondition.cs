/*
 * Implemented by SelectedGetSpecificFileCondition, which also requires exactly one selected file.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface ISelectedGetSpecificFileCondition : ISelectedFileCondition
	{
		bool CanGetSpecificVersion(IProjectFile file);
	}
}
