/*
 * Puts file checks, copy, move, delete, whole-file reads and writes, and stream opening behind an
 * interface. Create and Open return IFileStream wrappers. GetFileStream and OpenRead return raw
 * FileStream objects, which the caller disposes.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.Desktop.Platform.Interfaces.SystemIO
{
	/// <summary>
	/// A wrapper around the System.IO.File class.
	/// </summary>
	public interface IFile
	{
		bool Exists(string path);

		void Delete(string path);

		void Copy(string sourceFileName, string targetFileName);

		void Copy(string sourceFileName, string targetFileName, bool overwrite);

		void Move(string sourceFileName, string targetFileName);

		DateTime GetLastWriteTime(string path);

		void WriteAllBytes(string path, byte[] bytes);

		byte[] ReadAllBytes(string path);

		void WriteAllText(string path, string contents);

		string ReadAllText(string path);

		IFileStream Create(string path);

		/// <summary>
		/// With its default arguments this opens an existing file for reading only.
		/// </summary>
		IFileStream Open(string path, FileMode mode = FileMode.Open, FileAccess access = FileAccess.Read);

		FileStream GetFileStream(string path);

		FileStream OpenRead(string path);

		/// <summary>
		/// Unlike the one-argument Create, this overload lets the caller pick the mode and access.
		/// </summary>
		IFileStream Create(string path, FileMode mode, FileAccess access);

		IFileInfo FileInfo(string path);

		Task CopyToAsync(Stream target, string location);
	}
}
