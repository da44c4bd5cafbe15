using System;
using Garletor.Core.PluginFramework;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Marks a class as a file type component builder extension; the file type manager finds file types through it.
    /// </summary>
    [ExtensionPointInfo("File type component builders", ExtensionPointBehavior.Dynamic)]
    public class FileTypeComponentBuilderAttribute : ExtensionAttribute
    {
        public FileTypeComponentBuilderAttribute()
        {
        }

        public FileTypeComponentBuilderAttribute(string id, string name, string description) : base(id, name, description)
        {
        }

        /// <summary>
        /// When true the file type is a sub-content file type (processes content embedded in other files).
        /// </summary>
        public bool IsTemplate { get; set; }
    }
}
