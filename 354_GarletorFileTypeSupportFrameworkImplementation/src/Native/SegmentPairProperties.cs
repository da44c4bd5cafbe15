/*
 * Carries the id, confirmation level, translation origin and lock flag that a source segment and
 * its target share.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Properties a source segment and its target share.
    /// </summary>
    [Serializable]
    public class SegmentPairProperties : ISegmentPairProperties
    {
        public SegmentId Id { get; set; }

        public ConfirmationLevel ConfirmationLevel { get; set; }

        public ITranslationOrigin TranslationOrigin { get; set; }

        public bool IsLocked { get; set; }

        public object Clone()
        {
            var clone = (SegmentPairProperties)MemberwiseClone();
            // MemberwiseClone alone would leave both objects pointing at one translation origin,
            // so the origin is cloned too; null stays null.
            clone.TranslationOrigin = (ITranslationOrigin)TranslationOrigin?.Clone();
            return clone;
        }

        public override string ToString() => Id.ToString();
    }
}
