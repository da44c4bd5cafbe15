/*
 * Declares a yes-or-no check on a single project file path string.
 */
namespace Garletor.ProjectApi
{
	public interface IProjectFilePathValidator
	{
		bool Validate(string fileItem);
	}
}
