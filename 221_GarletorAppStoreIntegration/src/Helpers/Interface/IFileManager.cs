/*
 * Declares file system operations: joining two paths, checking whether directories or files exist,
 * and reading or writing whole text files.
 */
namespace Garletor.AppStoreIntegration.Helpers.Interface
{
	public interface IFileManager
	{
		string CombinePaths(string firstPath, string secondPath);
		void CreateFile(string text);
		bool DirectoryExists(string path);
		bool FileExists(string path);
		string ReadAllText(string path);
		void WriteAllText(string filePath, string text);
	}
}
