/*
 * Declares a yes-or-no check on a single project file path.
 */
namespace Garletor.ProjectApi.Implementation.Interfaces
{
    public interface IProjectFilePathValidator
    {
        bool Validate(string fileItem);
    }
}
