using System;
using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// A file that a converted file needs besides itself.
    /// </summary>
    [Serializable]
    public class DependencyFileProperties : MetaDataContainer, IDependencyFileProperties
    {
        private List<string> _zippedCurrentFilePaths = new List<string>();

        /// <summary>
        /// A dependency file where it is now: that is also where it was first, with the time it was last changed.
        /// </summary>
        public DependencyFileProperties(string currentFilePath)
        {
            CurrentFilePath = currentFilePath;
            OriginalFilePath = currentFilePath;
            if (!string.IsNullOrEmpty(currentFilePath) && File.Exists(currentFilePath))
            {
                OriginalLastChangeDate = File.GetLastWriteTime(currentFilePath);
            }
        }

        public string Id { get; set; }

        public string CurrentFilePath { get; set; }

        public string OriginalFilePath { get; set; }

        public DateTime OriginalLastChangeDate { get; set; }

        public string PathRelativeToConverted { get; set; }

        public string Description { get; set; }

        public DependencyFileUsage ExpectedUsage { get; set; }

        public DependencyFileLinkOption PreferredLinkage { get; set; }

        public IList<string> ZippedCurrentFilePaths => _zippedCurrentFilePaths;

        public bool FileExists => !string.IsNullOrEmpty(CurrentFilePath) && File.Exists(CurrentFilePath);

        public override object Clone()
        {
            var clone = (DependencyFileProperties)base.Clone();
            clone._zippedCurrentFilePaths = new List<string>(_zippedCurrentFilePaths);
            return clone;
        }
    }
}
