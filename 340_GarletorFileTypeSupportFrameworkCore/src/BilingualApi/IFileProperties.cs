using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Properties of one file in a bilingual document.
    /// </summary>
    public interface IFileProperties : ICloneable
    {
        /// <summary>
        /// How the file was converted (its paths, encoding, file type, metadata).
        /// </summary>
        IPersistentFileConversionProperties FileConversionProperties { get; set; }

        /// <summary>
        /// Comments on the whole file, or null.
        /// </summary>
        ICommentProperties Comments { get; set; }
    }
}
