namespace Garletor.Core.Bcm.Common
{
    /// <summary>
    /// What a dependency file of a converted file is.
    /// </summary>
    public enum DependencyFileType
    {
        /// <summary>The file has no dependency file.</summary>
        None,

        /// <summary>The original native file the file was converted from.</summary>
        Native,

        /// <summary>A file a file type generated from the original before reading it (a pre-tweaked copy).</summary>
        Generated
    }
}
