namespace Garletor.Core.PluginFramework.PackageSupport
{
    /// <summary>
    /// A file in a plug-in package.
    /// </summary>
    public class PluginPackagePart
    {
        public PluginPackagePart(string directory, string name)
        {
            Directory = directory;
            Name = name;
        }

        /// <summary>
        /// Gets the folder of the file in the package, with backslashes between folder names;
        /// empty for a file at the root.
        /// </summary>
        public string Directory { get; private set; }

        /// <summary>
        /// Gets the file name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the path of the file in the package, with backslashes.
        /// </summary>
        public string RelativePath
        {
            get { return string.IsNullOrEmpty(Directory) ? Name : Directory + "\\" + Name; }
        }

        public override string ToString()
        {
            return RelativePath;
        }
    }
}
