using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// What every tag has: its native content and the text shown for it.
    /// </summary>
    public interface IAbstractBasicTagProperties : IMetaDataContainer, ICloneable
    {
        /// <summary>
        /// The tag as it is in the native file.
        /// </summary>
        string TagContent { get; set; }

        /// <summary>
        /// The short text shown for the tag in the editor.
        /// </summary>
        string DisplayText { get; set; }
    }
}
