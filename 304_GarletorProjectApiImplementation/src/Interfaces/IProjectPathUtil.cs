/*
 * Declares project path operations: converting paths between relative and absolute against a local
 * data folder, normalizing folders and full paths, deriving a project name, and validating
 * absolute paths.
 */
namespace Garletor.ProjectApi.Implementation.Interfaces
{
    public interface IProjectPathUtil
    {
        string MakeRelativePath(string path, string localDataFolder);

        string MakeAbsolutePath(string path, string localDataFolder);

        string NormalizeFullPath(string folder);

        string NormalizeFolder(string folder);

        string GetProjectNameFromFilePath(string projectFilePath);

        void ValidateAbsolutePath(string absoluteFilePath, bool validateExtensions);
    }
}
