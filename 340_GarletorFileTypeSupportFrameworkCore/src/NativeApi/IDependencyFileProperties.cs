using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// A file that a converted file needs besides itself (an image, a style sheet, an original to write into).
    /// </summary>
    public interface IDependencyFileProperties : IMetaDataContainer, ICloneable
    {
        /// <summary>
        /// An id the file type knows the file by.
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Where the file is now.
        /// </summary>
        string CurrentFilePath { get; set; }

        /// <summary>
        /// Where the file was when it was first added.
        /// </summary>
        string OriginalFilePath { get; set; }

        DateTime OriginalLastChangeDate { get; set; }

        /// <summary>
        /// A path relative to the converted file, or null.
        /// </summary>
        string PathRelativeToConverted { get; set; }

        string Description { get; set; }

        DependencyFileUsage ExpectedUsage { get; set; }

        DependencyFileLinkOption PreferredLinkage { get; set; }

        /// <summary>
        /// Paths where the file may be found when it is not at <see cref="CurrentFilePath"/>.
        /// </summary>
        System.Collections.Generic.IList<string> ZippedCurrentFilePaths { get; }

        bool FileExists { get; }
    }
}
