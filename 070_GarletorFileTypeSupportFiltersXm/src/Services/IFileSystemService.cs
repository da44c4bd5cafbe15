/*
 * Puts file-system access behind an interface. It opens read and write streams, checks existence
 * and last write time, splits and combines paths, and deletes or moves files.
 */
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
	public interface IFileSystemService
	{
		Stream OpenRead(string filePath);
		Stream OpenWrite(string filePath);
		DateTime RetrieveLastWriteTimeUtc(string filePath);
		bool FileExists(string filePath);
		string GetFileName(string filePath);
		string GetParentFolderPath(string filePath);
	    bool IsAbsolutePath(string filePath);
		string Combine(string path1, string path2);
		void Delete(string path);
		void Move(string sourceFilePath, string destFilePath);
	}
}
