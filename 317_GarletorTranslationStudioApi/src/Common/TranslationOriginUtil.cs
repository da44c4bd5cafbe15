using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Api.Common
{
    public static class TranslationOriginUtil
    {
        /// <summary>
        /// This key is used as a translation origin metadata key for translations 
        /// which are based on some rejected, not-confirmed version.
        /// </summary>
        public const string FromRejectedVersionKey = "GARLETOR:FromRejectedVersion";

        /// <summary>
        /// Actual value of the key <see cref="FromRejectedVersionKey"/>.
        /// </summary>
        public const string FromRejectedVersionValue = "true";

        /// <summary>
        /// This is tag of a TU origin which is used to show info about 
        /// translation taken from a rejected version.
        /// </summary>
        public const string FromRejectedVersionContextMatchTag = "TC";
        
        /// <summary>
        /// This key is used as a translation origin metadata key for 
        /// newly inserted segments.
        /// </summary>
        public const string NewSegmentInsertedKey = "GARLETOR:NewSegmentInserted";

        /// <summary>
        /// Actual value of the key <see cref="NewSegmentInsertedKey"/>.
        /// </summary>
        public const string NewSegmentInsertedValue = "true";

        /// <summary>
        /// This tag value is the same as FromRejectedVersionContextMatchTag.
        /// </summary>
        public const string NewSegmentInsertedTag = "TC";

        /// <summary>
        /// A segment with no translation origin is never reported as coming from a rejected
        /// version.
        /// </summary>
        public static bool IsFromRejectedVersion(ISegmentPairProperties properties)
        {
            return properties.TranslationOrigin != null &&
                   IsFromRejectedVersion(properties.TranslationOrigin);
        }

        /// <summary>
        /// Both the key and the exact value "true" must be present. Comparison is ordinal and
        /// case-sensitive, so "True" does not match.
        /// </summary>
        public static bool IsFromRejectedVersion(ITranslationOrigin translationOrigin)
        {
            return translationOrigin.MetaDataContainsKey(FromRejectedVersionKey) &&
                   FromRejectedVersionValue == translationOrigin.GetMetaData(FromRejectedVersionKey);
        }
        
        /// <summary>
        /// The metadata is set before the match percent is reset to zero, so the origin is marked
        /// without keeping any earlier match score.
        /// </summary>
        public static void SetRejectedVersion(ITranslationOrigin translationOrigin)
        {
            translationOrigin.SetMetaData(FromRejectedVersionKey, FromRejectedVersionValue);

            // Translation Origin is stored in the XLIFF so it cannot be number.
            translationOrigin.MatchPercent = 0;
        }

        /// <summary>
        /// A segment with no translation origin is never reported as newly inserted.
        /// </summary>
        public static bool IsNewSegmentInserted(ISegmentPairProperties properties)
        {
            return properties.TranslationOrigin != null &&
                   IsNewSegmentInserted(properties.TranslationOrigin);
        }

        public static bool IsNewSegmentInserted(ITranslationOrigin translationOrigin)
        {
            return translationOrigin.MetaDataContainsKey(NewSegmentInsertedKey) &&
                   NewSegmentInsertedValue == translationOrigin.GetMetaData(NewSegmentInsertedKey);
        }
        
        /// <summary>
        /// Unlike SetRejectedVersion, this leaves the match percent unchanged.
        /// </summary>
        public static void SetNewSegmentInserted(ITranslationOrigin translationOrigin)
        {
            translationOrigin.SetMetaData(NewSegmentInsertedKey, NewSegmentInsertedValue);
        }
    }
}
