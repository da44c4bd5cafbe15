using System;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
	/// <summary>
	/// Xliff2 file system service
	/// </summary>
	internal interface IFileSystemService
	{
		/// <summary>
		/// Retrieve last write time (UTC)
		/// </summary>
		/// <param name="filePath">file path</param>
		/// <returns>last write time (UTC)</returns>
		DateTime RetrieveLastWriteTimeUtc(string filePath);

		/// <summary>
		/// Determines if file exists at the provided path
		/// </summary>
		/// <param name="filePath">file path</param>
		/// <returns>true if file exists at the provided location, false otherwise</returns>
		bool FileExists(string filePath);
	}
}
