using System;
using System.IO;
using System.Reflection;

namespace MideLix.TellMeProvider.Implementation
{
    /// <summary>
    /// The file system as the TellMe data files are read and written through it; the data files sit in
    /// the TellMe folder beside this assembly.
    /// </summary>
    public class FileServiceWrapper : IFileService
    {
        public bool Exists(string path) => File.Exists(path);

        public bool DirectoryExists(string path) => Directory.Exists(path);

        public string GetDirectoryName(string path) => Path.GetDirectoryName(path);

        public void CreateDirectory(string path) => Directory.CreateDirectory(path);

        public TextReader OpenText(string path) => File.OpenText(path);

        public TextWriter CreateText(string path) => File.CreateText(path);

        /// <summary>
        /// The folder this assembly was installed in (its code base, which a shadow copy leaves where it was).
        /// </summary>
        public string GetExecutingAssemblyLocation() => Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);

        public string PathCombine(string path1, string path2) => Path.Combine(path1, path2);
    }
}
