using Garletor.ComponentModel;
namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// The <see cref="IDirectory"/> interface provides a means of performing directory-based operations - such as locating files etc
    /// </summary>    
    [ExtensionPoint("Garletor.Desktop.Platform.Directory.Services", 
        Description = "Garletor.Desktop.Platform.Directory.Services_Description", 
        DisplayName = "Garletor.Desktop.Platform.Directory.Services_DisplayName")]
    public interface IDirectory
    {
        /// <summary>
        /// Indicates if the path exists
        /// </summary>
        /// <param name="path">The path to check</param>
        bool Exists(string path);

        /// <summary>
        /// Returns a list of all files in a given directory (and any subdirectories)
        /// </summary>
        string [] GetAllFiles(string path);

        /// <summary>
        /// Determines if the specified path is rooted
        /// </summary>
        bool IsPathRooted(string path);

        /// <summary>
        /// Combines two directory paths
        /// </summary>
        /// <param name="path1">The first path</param>
        /// <param name="path2">The second path</param>
        string Combine(string path1, string path2);

        /// <summary>
        /// Gets an array containing the characters that are not allowed in path names
        /// </summary>
        char[] GetInvalidPathChars();

        /// <summary>
        /// Creates a new directory
        /// </summary>
        System.IO.DirectoryInfo CreateDirectory(string path);
    }
}
