using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Where a translation came from (a translation memory, machine translation, an interactive edit) and how well it matched.
    /// </summary>
    public interface ITranslationOrigin : IMetaDataContainer, ICloneable
    {
        /// <summary>
        /// The kind of origin, e.g. "tm", "mt", "interactive", "auto-propagated", "document-match".
        /// </summary>
        string OriginType { get; set; }

        /// <summary>
        /// The system the translation came from, e.g. the name of a translation memory.
        /// </summary>
        string OriginSystem { get; set; }

        byte MatchPercent { get; set; }

        bool IsStructureContextMatch { get; set; }

        bool IsSIDContextMatch { get; set; }

        TextContextMatchLevel TextContextMatchLevel { get; set; }

        /// <summary>
        /// The hash of the translation when it was made, to tell whether it was edited since.
        /// </summary>
        string OriginalTranslationHash { get; set; }

        /// <summary>
        /// The origin before the translation was adapted (e.g. by an adaptive engine), or null.
        /// </summary>
        ITranslationOrigin OriginBeforeAdaptation { get; set; }

        RepetitionId RepetitionTableId { get; set; }

        bool IsRepeated { get; }
    }
}
