using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The style sheet a preview transforms with and the files it needs beside it.
    /// </summary>
    public class DependencyFileManager
    {
        /// <summary>The style sheet's own file name; empty means the built-in style sheet.</summary>
        public string BaseTransformFileName { get; set; } = string.Empty;

        public DependencyFile BaseTransform { get; set; }

        public List<DependencyFile> DependencyFiles { get; } = new List<DependencyFile>();
    }
}
