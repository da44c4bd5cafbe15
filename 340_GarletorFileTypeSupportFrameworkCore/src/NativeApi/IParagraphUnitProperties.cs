using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Properties of a paragraph unit.
    /// </summary>
    public interface IParagraphUnitProperties : ICloneable
    {
        ParagraphUnitId ParagraphUnitId { get; set; }

        LockTypeFlags LockType { get; set; }

        IContextProperties Contexts { get; set; }

        ICommentProperties Comments { get; set; }

        /// <summary>
        /// The size of the source as the native file states it, or null.
        /// </summary>
        SourceCount SourceCount { get; set; }
    }
}
