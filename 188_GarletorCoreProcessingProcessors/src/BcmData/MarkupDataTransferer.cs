/*
 * Moves a translation from an old segment pair to a new one. TransferSegment first clones the old
 * target's markup into the new target through a CloneVisitor, then copies status and origin data.
 * The status either becomes a fixed perfect-match status or is copied from the old target,
 * depending on whether the old confirmation level is in the settings' ignore list. After that, the
 * original translation hash and selected metadata keys are carried over from the old origin.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Extensions;
using Garletor.Core.Processing.Processors.PerfectMatch.BcmData;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmData
{
    /// <summary>
    /// Takes care of transferring the target of a translation from
    /// an old SegmentPair to a new SegmentPair
    /// </summary>
    internal class MarkupDataTransferer
    {
        private readonly PerfectMatchSettings _settings;
        /// <summary>
        /// Metadata key whose value is carried to the new origin whenever the old origin holds a
        /// non-null value for it, independent of TransferMetaDataKeys.
        /// </summary>
        public const string ProjectTranslationHash = "GARLETOR:ProjectTranslationHash";
        /// <summary>
        /// Caller-supplied dictionaries; the same instances go to every CloneVisitor this
        /// transferer creates, so whatever they hold is shared between all transfers made with this
        /// instance.
        /// </summary>
        private readonly Dictionary<int, int> _copiedTagDefininionIDs;
        private readonly Dictionary<int, int> _copiedFormattingGroupIds;

        public MarkupDataTransferer(PerfectMatchSettings settings, Dictionary<int, int> copiedTagDefininionIDs, Dictionary<int, int> copiedFormattingGroupIds)
        {
            _settings = settings;
            _copiedTagDefininionIDs = copiedTagDefininionIDs;
            _copiedFormattingGroupIds = copiedFormattingGroupIds;
        }

        public void TransferSegment(SegmentPair oldSegmentPair, SegmentPair newSegmentPair)
        {
            var cloneVisitor = new CloneVisitor(_settings, newSegmentPair.Target, _copiedTagDefininionIDs, _copiedFormattingGroupIds);
            oldSegmentPair.Target.AcceptVisitor(cloneVisitor);
            CopySegmentProperties(oldSegmentPair, newSegmentPair);
        }

        #region Private methods
        protected void CopySegmentProperties(SegmentPair oldSegmentPair, SegmentPair newSegmentPair)
        {
            if (ShouldApplyPmStatus(oldSegmentPair))
            {
                ApplyPmStatus(newSegmentPair);
                PMInitializeTranslationOrigin(newSegmentPair);
            }
            else
            {
                CopyStatus(oldSegmentPair, newSegmentPair);
                InitializeTranslationOrigin(oldSegmentPair, newSegmentPair);
            }

            // Both calls below write to the new origin without a null check; the branches above
            // create that origin whenever the old origin exists, and the PM branch always creates
            // it.
            SetOriginalHash(oldSegmentPair.Target.TranslationOrigin, newSegmentPair.Target.TranslationOrigin);
            SetMetaData(oldSegmentPair.Target.TranslationOrigin, newSegmentPair.Target.TranslationOrigin);
        }

        private bool ShouldApplyPmStatus(SegmentPair oldSegmentPair)
        {
            // A missing or empty ignore list gives every segment the PM status. Example: a list
            // holding level X leaves an old target at X with its own status, while any other level
            // is locked and set to ApprovedSignOff.
            if (_settings.IgnoredConfirmationLevelsApplyPmStatus == null || _settings.IgnoredConfirmationLevelsApplyPmStatus.Count == 0)
            {
                return true;
            }
            return !_settings.IgnoredConfirmationLevelsApplyPmStatus.Contains(oldSegmentPair.Target.ConfirmationLevel);
        }

        private void ApplyPmStatus(SegmentPair newSegmentPair)
        {
            // The new target is locked regardless of the old target's lock state.
            newSegmentPair.Target.IsLocked = true;
            newSegmentPair.Target.ConfirmationLevel = ConfirmationLevel.ApprovedSignOff;
        }

        private void PMInitializeTranslationOrigin(SegmentPair newSegmentPair)
        {
            if (newSegmentPair.Target.TranslationOrigin == null)
            {
                newSegmentPair.Target.TranslationOrigin = new TranslationOrigin();
            }
            var to = newSegmentPair.Target.TranslationOrigin;
            // These fixed values describe a perfect document match; OriginBeforeAdaptation is
            // cleared so no earlier origin survives.
            to.MatchPercent = 100;
            to.OriginBeforeAdaptation = null;
            to.OriginSystem = "Perfect Match";
            to.OriginType = "document-match";
            to.TextContextMatchLevel = TextContextMatchLevel.Source;
            to.IsStructureContextMatch = true;
        }

        private void CopyStatus(SegmentPair oldSegmentPair, SegmentPair newSegmentPair)
        {
            // Lock state and confirmation level are taken over unchanged when the old level is in
            // the ignore list.
            newSegmentPair.Target.IsLocked = oldSegmentPair.Target.IsLocked;
            newSegmentPair.Target.ConfirmationLevel = oldSegmentPair.Target.ConfirmationLevel;
        }

        private void InitializeTranslationOrigin(SegmentPair oldSegmentPair, SegmentPair newSegmentPair)
        {
            var oto = oldSegmentPair.Target.TranslationOrigin;
            if (oto == null)
            {
                // Without an old origin, the new target's origin is left as it was, possibly null;
                // SetOriginalHash and SetMetaData then return early as well.
                return;
            }
            if (newSegmentPair.Target.TranslationOrigin == null)
            {
                newSegmentPair.Target.TranslationOrigin = new TranslationOrigin();
            }
            var to = newSegmentPair.Target.TranslationOrigin;
            to.MatchPercent = oto.MatchPercent;
            to.OriginBeforeAdaptation = oto.OriginBeforeAdaptation;
            to.OriginSystem = oto.OriginSystem;
            to.OriginType = oto.OriginType;
            to.TextContextMatchLevel = oto.TextContextMatchLevel;
            to.IsStructureContextMatch = oto.IsStructureContextMatch;
        }

        private void SetOriginalHash(TranslationOrigin oldOrigin, TranslationOrigin newOrigin)
        {
            if (oldOrigin == null)
            {
                return;
            }
            // The value is copied as is, replacing whatever the new origin held.
            newOrigin.OriginalTranslationHash = oldOrigin.OriginalTranslationHash;
        }

        private void SetMetaData(TranslationOrigin oldOrigin, TranslationOrigin newOrigin)
        {
            if (oldOrigin == null)
            {
                return;
            }
            // Only a non-null hash value is copied to the new origin.
            var translationHash = oldOrigin.GetMetadata(ProjectTranslationHash);
            if (translationHash != null)
            {
                newOrigin.AddMetadataFrom(new Dictionary<String, String>()
                {
                    {
                        ProjectTranslationHash,
                        translationHash
                    }
                });
            }
            // Only configured keys present in the old origin's metadata are copied, one
            // single-entry dictionary per key; configured keys missing there are skipped.
            foreach (var key in _settings.TransferMetaDataKeys.Where(oldOrigin.Metadata.ContainsKey))
            {
                newOrigin.AddMetadataFrom(new Dictionary<String, String>()
                {
                    {
                        key,
                        oldOrigin.GetMetadata(key)
                    }
                });
            }
        }
        #endregion
    }
}
