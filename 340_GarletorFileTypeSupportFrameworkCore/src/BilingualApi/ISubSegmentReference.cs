using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Points from a tag to the paragraph unit that holds a piece of its localizable content.
    /// </summary>
    public interface ISubSegmentReference : ICloneable
    {
        /// <summary>
        /// Where the localizable content is in the tag content.
        /// </summary>
        ISubSegmentProperties Properties { get; set; }

        /// <summary>
        /// The paragraph unit that holds the content.
        /// </summary>
        ParagraphUnitId ParagraphUnitId { get; set; }
    }
}
