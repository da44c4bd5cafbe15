/*
 * Declares the contract for turning a language file into a MideLix.API.Projects project file.
 */
namespace Garletor.ProjectApi.API
{
	public interface IPublicApiFilesBuilder
    {
		MideLix.API.Projects.IProjectFile Build(ILanguageFile file);
	}
}
