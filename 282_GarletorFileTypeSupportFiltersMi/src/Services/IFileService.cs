namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    using System.IO;
    using System.Text;
    using Infrastructure;
    using System.Collections.Generic;
    

    /// <summary>
    /// Defines the behaviours of a file service.
    /// </summary>
    internal interface IFileService
    {
        /// <summary>
        /// Gets the file info for a given file path.
        /// </summary>
        /// <param name="path">The path to the given file.</param>
        /// <returns>An instance of a class implementing IFileInfo.</returns>
        IFileInfo GetFileInfo(string path);

        /// <summary>
        /// Gets the directory info for a given file path.
        /// </summary>
        /// <param name="path">The path to the given directory.</param>
        /// <returns>An instance of a class implementing IDirectoryInfo.</returns>
        IDirectoryInfo GetDirectoryInfo(string path);

        /// <summary>
        /// Opens a stream to the file in the specified path. 
        /// </summary>
        /// <remarks>Caller is responsible for disposing the returned stream as soon as it is no longer needed. 
        /// Leaving the stream ownership to the caller might lead to unreleased resources 
        /// in case the stream is not diposed properly.</remarks>
        /// <param name="path">The path to the file to be opened.</param>
        /// <returns>An open stream to the specified file path</returns>
        Stream Open(string path);

        /// <summary>
        /// Validates if a given path exists.
        /// </summary>
        /// <param name="path">The path to the file or directory.</param>
        /// <returns>true if the path exists, else false.</returns>
        bool PathExists(string path);

        /// <summary>
        /// Writes the file specified in the given path and with the specified encoding.
        /// </summary>
        /// <param name="outputFilePath">The path of the options file.</param>
        /// <param name="encoding">The encoding to be used.</param>
        /// <returns>A System.Io.TextWriter containing the options file.</returns>
        TextWriter Write(string outputFilePath, Encoding encoding);

        /// <summary>
        /// Writes an XML file specified in the given path.
        /// </summary>
        /// <param name="outputFilePath">The path of the XML file.</param>
        /// <returns>A System.Io.TextWriter containing the options file.</returns>
        TextWriter WriteInsideFile(string outputFilePath);
        
        /// <summary>
        /// Copies a given file in the given output path.
        /// </summary>
        /// <remarks>If the output file exists, it is overwriten.</remarks>
        /// <param name="inputFilePath">The input file path.</param>
        /// <param name="outputFilePath">The output file path.</param>
        void CopyTo(string inputFilePath, string outputFilePath);

        /// <summary>
        /// Gets the list of file paths that belong to a directory.
        /// </summary>
        /// <param name="directoryPath">The directory path used for searching the files.</param>
        /// <returns>The list of paths for all the files that belong to the directory.</returns>
        List<string> GetFiles(string directoryPath);

        /// <summary>
        /// Extract the archive contents and saves them on disk.
        /// </summary>
        /// <param name="archivePath">The path to the archive.</param>
        /// <returns>The path where the archive contents were extracted.</returns>
        string ExtractArchive(string archivePath);
        
        /// <summary>
        /// Compress a folder and all its subfolder contents.
        /// </summary>
        /// <param name="targetFolderPath">The path of the folder that will be compressed.</param>
        /// <param name="outputFilePath">The path of the output file (archive).</param>
        void Compress(string targetFolderPath, string outputFilePath);
    }
}
