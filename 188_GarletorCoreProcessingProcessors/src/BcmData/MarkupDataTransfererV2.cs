/*
 * Carries a translation from an old segment pair into a new one. The old target's markup is cloned
 * into the new target, with its tag, placeholder, formatting and comment definitions remapped from
 * the old file skeleton to the new one. Then confirmation level, lock state, translation origin,
 * original hash and a fixed set of metadata entries are set on the new target, according to the
 * perfect-match status setting.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Extensions;
using Garletor.Core.Bcm.BcmModel.Skeleton;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmData
{
    /// <summary>
    /// Clones and formats markup of newly updated translation segment (coming from the TM)
    /// </summary>
    internal class MarkupDataTransfererV2
    {
        private readonly PerfectMatchSettingsV2 _settings;
        private readonly List<string> _transferMetaDataKeys;

        /// <summary>
        /// CloneVisitorV2 fills the id maps in this object during each transfer, and they persist
        /// across calls, so a definition copied for one segment is looked up rather than copied
        /// again for later segments that use the same instance.
        /// </summary>
        private TransferedDefinitionsV2 TransferedDefinitions { get; }

        public const string ProjectTranslationHash = "GARLETOR:ProjectTranslationHash";
        public const string CreatedBy = "created_by";
        public const string CreationDate = "created_on";
        public const string LastModifiedUserId = "last_modified_by";
        public const string LastModifiedDate = "modified_on";
        public const string FuzzyMatchRepair = "FuzzyMatchRepair";
        public const string NewSegmentInsertedKey = "GARLETOR:NewSegmentInserted";
        public const string FromRejectedVersionKey = "GARLETOR:FromRejectedVersion";

        public MarkupDataTransfererV2(PerfectMatchSettingsV2 settings, TransferedDefinitionsV2 transferedDefinitions)
        {
            _settings = settings;
            TransferedDefinitions = transferedDefinitions;
            // These metadata keys are copied from the old origin when present;
            // ProjectTranslationHash is handled separately in SetMetaData.
            _transferMetaDataKeys = new List<string>
            {
                FuzzyMatchRepair,
                CreatedBy,
                CreationDate,
                LastModifiedUserId,
                LastModifiedDate,
                NewSegmentInsertedKey,
                FromRejectedVersionKey
            };
        }

        /// <summary>
        /// Copies markup from new translation target to old target, then formats and clones it
        /// </summary>
        /// <param name="oldSegmentPair">The original segment pair </param>
        /// <param name="newSegmentPair">The segment pair that was updated after anaylysis </param>
        public void TransferSegment(SegmentPair oldSegmentPair, SegmentPair newSegmentPair)
        {
            // Each skeleton comes from the file that owns the pair's source paragraph unit; the
            // old one holds the definitions the cloned markup refers to, and the new one receives
            // copies of them.
            var oldSkeleton = oldSegmentPair.Source.ParentParagraphUnit.ParentFile.Skeleton;
            var newSkeleton = newSegmentPair.Source.ParentParagraphUnit.ParentFile.Skeleton;

            var cloneVisitor = new CloneVisitorV2(newSegmentPair.Target, TransferedDefinitions, oldSkeleton, newSkeleton);
            // Cloned content is added to newSegmentPair.Target, while the old target is only read.
            oldSegmentPair.Target.AcceptVisitor(cloneVisitor);

            CopySegmentProperties(oldSegmentPair, newSegmentPair);
        }

        /// <summary>
        /// Copies segment properties from old to new target segment, depending on the user settings <see cref="PerfectMatchSettingsV2"/>
        /// </summary>
        /// <param name="oldSegmentPair">The original segment pair</param>
        /// <param name="newSegmentPair">The updated segment pair coming from the translation memory</param>
        protected void CopySegmentProperties(SegmentPair oldSegmentPair, SegmentPair newSegmentPair)
        {
            // A status value other than the three handled here leaves confirmation level, lock and
            // origin untouched; the hash and metadata are still copied below.
            switch (_settings.SegmentStatusAfterPM)
            {
                case PmStatusV2.PMOnly:
                    // PMOnly marks the segment as translated but leaves its lock state as it was.
                    newSegmentPair.Target.ConfirmationLevel = ConfirmationLevel.Translated;
                    InitTranslationOrigin(newSegmentPair);
                    break;
                case PmStatusV2.PmAndLocked:
                    newSegmentPair.Target.ConfirmationLevel = ConfirmationLevel.Translated;
                    newSegmentPair.Target.IsLocked = true;
                    InitTranslationOrigin(newSegmentPair);
                    break;
                case PmStatusV2.KeepOriginal:
                    newSegmentPair.Target.ConfirmationLevel = oldSegmentPair.Target.ConfirmationLevel;
                    newSegmentPair.Target.IsLocked = oldSegmentPair.Target.IsLocked;
                    CopyTranslationOrigin(oldSegmentPair, newSegmentPair);
                    break;
            }

            // Both helpers return early when the old target has no translation origin; otherwise
            // they write into the new origin, which each handled case has already created if it
            // was missing.
            SetOriginalHash(oldSegmentPair.Target.TranslationOrigin, newSegmentPair.Target.TranslationOrigin);
            SetMetaData(oldSegmentPair.Target.TranslationOrigin, newSegmentPair.Target.TranslationOrigin);
        }

        private static void InitTranslationOrigin(SegmentPair newSegmentPair)
        {
            if (newSegmentPair.Target.TranslationOrigin == null)
            {
                newSegmentPair.Target.TranslationOrigin = new TranslationOrigin();
            }

            var newTranslationOrigin = newSegmentPair.Target.TranslationOrigin;
            // Any origin the new target already had is overwritten to describe a 100 percent
            // document match from Perfect Match, with OriginBeforeAdaptation cleared; the creator
            // and modifier fields keep their values.
            newTranslationOrigin.MatchPercent = 100;
            newTranslationOrigin.OriginBeforeAdaptation = null;
            newTranslationOrigin.OriginSystem = "Perfect Match";
            newTranslationOrigin.OriginType = "document-match";
            newTranslationOrigin.TextContextMatchLevel = TextContextMatchLevel.SourceAndTarget;
            newTranslationOrigin.IsStructureContextMatch = true;
        }

        /// <summary>
        /// Copies all translation origin properties except OriginalTranslationHash from old (previous) to new segment
        /// </summary>
        /// <param name="oldSegmentPair">The original segment pair</param>
        /// <param name="newSegmentPair">The updated segment pair coming from the translation memory</param>
        private static void CopyTranslationOrigin(SegmentPair oldSegmentPair, SegmentPair newSegmentPair)
        {
            var sourceTranslationOrigin = oldSegmentPair.Target.TranslationOrigin;
            // With no old origin, the new target keeps whatever origin it had, and the later hash
            // and metadata steps also return early.
            if (sourceTranslationOrigin == null)
            {
                return;
            }

            if (newSegmentPair.Target.TranslationOrigin == null)
            {
                newSegmentPair.Target.TranslationOrigin = new TranslationOrigin();
            }

            var newTranslationOrigin = newSegmentPair.Target.TranslationOrigin;
            newTranslationOrigin.MatchPercent = sourceTranslationOrigin.MatchPercent;
            newTranslationOrigin.OriginBeforeAdaptation = sourceTranslationOrigin.OriginBeforeAdaptation;
            newTranslationOrigin.OriginSystem = sourceTranslationOrigin.OriginSystem;
            newTranslationOrigin.OriginType = sourceTranslationOrigin.OriginType;
            newTranslationOrigin.TextContextMatchLevel = sourceTranslationOrigin.TextContextMatchLevel;
            newTranslationOrigin.IsStructureContextMatch = sourceTranslationOrigin.IsStructureContextMatch;
            newTranslationOrigin.CreatedBy = sourceTranslationOrigin.CreatedBy;
            newTranslationOrigin.CreatedOn = sourceTranslationOrigin.CreatedOn;
            newTranslationOrigin.ModifiedBy = sourceTranslationOrigin.ModifiedBy;
            newTranslationOrigin.ModifiedOn = sourceTranslationOrigin.ModifiedOn;
        }

        private static void SetOriginalHash(TranslationOrigin oldOrigin, TranslationOrigin newOrigin)
        {
            if (null == oldOrigin)
            {
                return;
            }

            // The hash is copied as is, so a null hash on the old origin replaces any hash the new
            // origin had.
            newOrigin.OriginalTranslationHash = oldOrigin.OriginalTranslationHash;
        }

        private void SetMetaData(TranslationOrigin oldOrigin, TranslationOrigin newOrigin)
        {
            if (null == oldOrigin)
            {
                return;
            }

            var translationHash = oldOrigin.GetMetadata(ProjectTranslationHash);
            // The project translation hash is added only when the old origin has one, unlike
            // OriginalTranslationHash above.
            if (translationHash != null)
            {
                newOrigin.AddMetadataFrom(new Dictionary<string, string>
                {
                    {ProjectTranslationHash, translationHash}
                });
            }

            // Only listed keys that exist in the old origin's metadata are passed on, one entry
            // per AddMetadataFrom call.
            foreach (string key in _transferMetaDataKeys.Where(oldOrigin.Metadata.ContainsKey))
            {
                newOrigin.AddMetadataFrom(new Dictionary<string, string>
                {
                    {key, oldOrigin.GetMetadata(key)}
                });
            }
        }
    }
}
