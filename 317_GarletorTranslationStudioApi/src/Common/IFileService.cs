/*
 * Declares copying a file, with an overwrite choice, and reading a file's size in bytes.
 */
namespace Garletor.TranslationStudio.Api.Common
{
	public interface IFileService
	{
		void CopyTo(string existingFilePath, string newFilePath, bool overwrite);
		long GetFileSizeInBytes(string filePath);
	}
}
