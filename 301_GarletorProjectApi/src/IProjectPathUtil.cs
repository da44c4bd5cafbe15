/*
 * Declares path helpers for project files: converting between relative and absolute paths against
 * a local data folder or a project, normalizing folders, checking roots and emptiness, validating
 * absolute paths, and deriving a project name or per-language directory.
 */
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
	public interface IProjectPathUtil
	{
		string MakeRelativePath(string path, string localDataFolder);

		string MakeAbsolutePath(string path, string localDataFolder);

		string NormalizeFullPath(string folder);

		string NormalizeFolder(string folder);

		string GetProjectNameFromFilePath(string projectFilePath);

		void ValidateAbsolutePath(string absoluteFilePath, bool validateExtensions);

		bool IsPathRooted(string path);

		string GetProjectLanguageDirectory(bool isInPlace, string projectFilePath, string localDataFolder, Language language);

		/// <summary>
		/// isProjectFile defaults to false here, while the absolute-path overload for a project
		/// requires it explicitly.
		/// </summary>
		string MakeRelativePath(IProject project, string path, bool isProjectFile = false);

		string MakeAbsolutePath(IProject project, string path, bool isProjectFile);

		bool IsEmptyOrNonExistingDirectory(string path);
	}
}
