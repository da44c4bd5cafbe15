/*
 * Declares zipping a local data folder into a package file, and unzipping an archive into a target
 * directory.
 */
namespace Garletor.ProjectApi.Implementation.Interfaces
{
    public interface IZipCompress
    {
        void ZipDirectory(string packageFilepath, string localDataFolder);

        void UnZip(string zipfile, string targetDir);
    }
}
