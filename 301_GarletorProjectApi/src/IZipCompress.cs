/*
 * Declares zipping a local data folder into a package file and unzipping an archive into a
 * directory.
 */
namespace Garletor.ProjectApi
{
	public interface IZipCompress
	{
		void ZipDirectory(string packageFilepath, string localDataFolder);

		void UnZip(string zipfile, string targetDir);
	}
}
