using System;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Properties a source segment and its target share.
    /// </summary>
    public interface ISegmentPairProperties : ICloneable
    {
        SegmentId Id { get; set; }

        ConfirmationLevel ConfirmationLevel { get; set; }

        /// <summary>
        /// Where the translation came from, or null.
        /// </summary>
        ITranslationOrigin TranslationOrigin { get; set; }

        bool IsLocked { get; set; }
    }
}
