namespace Garletor.Platform.Interfaces.SystemIO
{
    /// <summary>
    /// Path operations and the application's well-known folders behind an interface.
    /// </summary>
    public interface IPath
    {
        string ChangeExtension(string originalPath, string newExtension);

        string GetFileNameWithoutExtension(string path);

        string Combine(string path1, string path2);

        char[] GetInvalidFileNameChars();

        /// <summary>
        /// The invalid file name characters that can be shown to a user.
        /// </summary>
        char[] GetPrintableInvalidFileNameChars();

        char[] GetInvalidPathChars();

        string GetDirectoryName(string path);

        string GetRandomFileName();

        string GetTempPath();

        string GetFullPath(string path);

        string GetFileName(string path);

        string GetExtension(string path);

        /// <summary>
        /// The folder shared by every computer of the domain.
        /// </summary>
        string AllDomainComputersPath();

        /// <summary>
        /// The folder of the current user on this computer.
        /// </summary>
        string LocalPCCurrentUserOnlyPath();

        /// <summary>
        /// The folder shared by every user of this computer.
        /// </summary>
        string LocalPCAllUsersPath();
    }
}
