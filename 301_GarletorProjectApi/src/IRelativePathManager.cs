/*
 * Declares two-way conversion between relative and absolute paths, alongside a BasePath property.
 */
namespace Garletor.ProjectApi
{
	public interface IRelativePathManager
	{
		string MakeRelativePath(string tmFilePath);

		string MakeAbsolutePath(string tmFilePath);

		string BasePath { get; }
	}
}
