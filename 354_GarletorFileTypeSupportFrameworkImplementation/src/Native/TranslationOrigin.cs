using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Where a translation came from and how well it matched.
    /// </summary>
    [Serializable]
    public class TranslationOrigin : MetaDataContainer, ITranslationOrigin
    {
        public string OriginType { get; set; }

        public string OriginSystem { get; set; }

        public byte MatchPercent { get; set; }

        public bool IsStructureContextMatch { get; set; }

        public bool IsSIDContextMatch { get; set; }

        public TextContextMatchLevel TextContextMatchLevel { get; set; }

        public string OriginalTranslationHash { get; set; }

        public ITranslationOrigin OriginBeforeAdaptation { get; set; }

        public RepetitionId RepetitionTableId { get; set; }

        /// <summary>
        /// True when the translation belongs to a group of repeated segments.
        /// </summary>
        public bool IsRepeated => !string.IsNullOrEmpty(RepetitionTableId.Id);

        public override object Clone()
        {
            var clone = (TranslationOrigin)base.Clone();
            clone.OriginBeforeAdaptation = (ITranslationOrigin)OriginBeforeAdaptation?.Clone();
            return clone;
        }
    }
}
