namespace MideLix.Packaging
{
    /// <summary>
    /// What an add-on package says about itself, and where the package file is.
    /// </summary>
    public interface IPackageManifest
    {
        /// <summary>
        /// The full path of the package file.
        /// </summary>
        string Location { get; }

        string PluginName { get; }

        string Version { get; }

        string Author { get; }

        /// <summary>
        /// The file name, relative to the unpacked package, of the assembly that holds the plug-in's entry class.
        /// </summary>
        string EntryAssembly { get; }

        IRequiredProduct RequiredProduct { get; }
    }
}
