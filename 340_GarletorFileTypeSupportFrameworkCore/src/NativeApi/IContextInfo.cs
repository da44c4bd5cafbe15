using System;
using System.Drawing;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Describes the context content is in (a heading, a table cell, an element), shown in the editor and used for matching.
    /// </summary>
    public interface IContextInfo : IMetaDataContainer, ICloneable
    {
        string ContextType { get; set; }

        string DisplayName { get; set; }

        string DisplayCode { get; set; }

        Color DisplayColor { get; set; }

        string Description { get; set; }

        ContextPurpose Purpose { get; set; }

        /// <summary>
        /// The formatting content in this context has when no tag says otherwise, or null.
        /// </summary>
        IFormattingGroup DefaultFormatting { get; set; }
    }
}
