/*
 * Passes the filter's file system calls straight to System.IO, adding only the sharing modes for
 * opened streams and a guard against empty paths.
 */
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
	/// <summary>
	/// The file system as the filter uses it.
	/// </summary>
	public class FileSystemService : IFileSystemService
	{
		public Stream OpenRead(string filePath)
		{
			// Opens read-only; other readers may open the file too, but no writer can while the
			// stream is open.
			return new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
		}

		public Stream OpenWrite(string filePath)
		{
			// FileMode.Create truncates an existing file, and FileShare.None keeps others from
			// opening it until the stream is closed.
			return new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
		}

		public DateTime RetrieveLastWriteTimeUtc(string filePath)
		{
			return File.GetLastWriteTimeUtc(filePath);
		}

		public bool FileExists(string filePath)
		{
			// A null or empty path gives false before File.Exists is called.
			return !string.IsNullOrEmpty(filePath) && File.Exists(filePath);
		}

		public string GetFileName(string filePath)
		{
			return Path.GetFileName(filePath);
		}

		public string GetParentFolderPath(string filePath)
		{
			return Path.GetDirectoryName(filePath);
		}

		public bool IsAbsolutePath(string filePath)
		{
			return Path.IsPathRooted(filePath);
		}

		public string Combine(string path1, string path2)
		{
			return Path.Combine(path1, path2);
		}

		public void Delete(string path)
		{
			File.Delete(path);
		}

		public void Move(string sourceFilePath, string destFilePath)
		{
			File.Move(sourceFilePath, destFilePath);
		}
	}
}
