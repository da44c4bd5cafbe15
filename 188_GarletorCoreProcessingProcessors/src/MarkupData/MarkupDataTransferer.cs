/*
 * Copies a translation from an old segment pair onto a new one. The old target's content is cloned
 * into the new target. Lock state, confirmation level and translation origin are then either set
 * to a perfect-match status or copied from the old pair. Finally, the origin's hash and selected
 * metadata are carried over. TransferSegment runs these steps in that order; the status step must
 * come first because it creates a missing new translation origin before the metadata step writes
 * into it.
 */
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using SegmentPairProcessor = Garletor.Core.Processing.Processors.PerfectMatch.MatchTools.SegmentPairProcessor;

namespace Garletor.Core.Processing.Processors.PerfectMatch.MarkupData
{
	internal class MarkupDataTransferer
	{
		private readonly PerfectMatchSettings _settings;
		private readonly IDocumentItemFactory _factory;

        public MarkupDataTransferer(IDocumentItemFactory factory, PerfectMatchSettings settings)
        {
            this._factory = factory;
            _settings = settings;
            if (factory == null)
                throw new System.ArgumentNullException("factory");
        }

        public void TransferSegment(ISegmentPair oldSegmentPair, ISegmentPair newSegmentPair)
        {
            // Clones are appended to the new target, which is not cleared first.
            var visitor = new CloneVisitor(_settings, newSegmentPair.Target);
            oldSegmentPair.Target.AcceptVisitor(visitor);
            
			// Properties are created here because CopySegmentProperties writes into them without a
			// check; the old pair's Properties are read without such a check too.
			if (newSegmentPair.Properties == null)
				newSegmentPair.Properties = _factory.CreateSegmentPairProperties();

            CopySegmentProperties(oldSegmentPair, newSegmentPair);
        }

        protected void CopySegmentProperties(ISegmentPair oldSegmentPair, ISegmentPair newSegmentPair)
        {
            if (ShouldApplyPmStatus(oldSegmentPair))
                ApplyPmStatus(newSegmentPair); 
            else
                CopyStatus(oldSegmentPair, newSegmentPair);

            SetHashAndMetaData(oldSegmentPair.Properties.TranslationOrigin, newSegmentPair.Properties.TranslationOrigin);
        }

        private bool ShouldApplyPmStatus(ISegmentPair oldSegmentPair)
        {
	        // No configured levels means every segment gets the perfect-match status. Example:
	        // with the list holding Draft, an old Draft segment keeps its own status, while a
	        // Translated one is locked and approved.
	        if (_settings.IgnoredConfirmationLevelsApplyPmStatus == null || _settings.IgnoredConfirmationLevelsApplyPmStatus.Count == 0)
		         return true;
	        return !_settings.IgnoredConfirmationLevelsApplyPmStatus.Contains(oldSegmentPair.Properties.ConfirmationLevel);
        }

		private void ApplyPmStatus(ISegmentPair newSegmentPair)
		{
            newSegmentPair.Properties.IsLocked = true;
            newSegmentPair.Properties.ConfirmationLevel = Globalization.ConfirmationLevel.ApprovedSignOff;
            var origin = newSegmentPair.Properties.TranslationOrigin;
            if (origin == null)
            {
                origin = _factory.CreateTranslationOrigin();
                newSegmentPair.Properties.TranslationOrigin = origin;
            }
            // Overwrites the origin as a 100% document match from the Perfect Match system and
            // drops any pre-adaptation origin.
            origin.MatchPercent = 100;
            origin.OriginBeforeAdaptation = null;
            origin.OriginSystem = "Perfect Match";
            origin.OriginType = "document-match";
            origin.TextContextMatchLevel = FileTypeSupport.Framework.NativeApi.TextContextMatchLevel.SourceOnly;
            origin.IsStructureContextMatch = true;
		}

        private void CopyStatus(ISegmentPair oldSegmentPair, ISegmentPair newSegmentPair)
        {
            newSegmentPair.Properties.IsLocked = oldSegmentPair.Properties.IsLocked;
            newSegmentPair.Properties.ConfirmationLevel = oldSegmentPair.Properties.ConfirmationLevel;
            var oldOrig = oldSegmentPair.Properties.TranslationOrigin;
            var newOrig = newSegmentPair.Properties.TranslationOrigin;
            // Without an old origin the new origin is left untouched, even if it is null.
            if (oldOrig == null)
                return;
	        if (newSegmentPair.Properties.TranslationOrigin == null)
	        {
		        newOrig = _factory.CreateTranslationOrigin();
		        newSegmentPair.Properties.TranslationOrigin = newOrig;
	        }
	        newOrig.MatchPercent = oldOrig.MatchPercent;
	        newOrig.OriginBeforeAdaptation = oldOrig.OriginBeforeAdaptation;
	        newOrig.OriginSystem = oldOrig.OriginSystem;
	        newOrig.OriginType = oldOrig.OriginType;
	        newOrig.TextContextMatchLevel = oldOrig.TextContextMatchLevel;
	        newOrig.IsStructureContextMatch = oldOrig.IsStructureContextMatch;
        }

		private void SetHashAndMetaData(Garletor.FileTypeSupport.Framework.NativeApi.ITranslationOrigin oldOrigin, Garletor.FileTypeSupport.Framework.NativeApi.ITranslationOrigin newOrigin)
        {
            // Runs only after the status step, which guarantees a non-null new origin whenever the
            // old one exists. Besides the hash and the RdMetaDataPropertyId entry, only those
            // TransferMetaDataKeys present on the old origin are copied.
            if (oldOrigin == null)
                return;
            newOrigin.OriginalTranslationHash = oldOrigin.OriginalTranslationHash;
            newOrigin.SetMetaData(SegmentPairProcessor.RdMetaDataPropertyId, oldOrigin.GetMetaData(SegmentPairProcessor.RdMetaDataPropertyId));
            foreach (var key in _settings.TransferMetaDataKeys.Where(oldOrigin.MetaDataContainsKey))
                newOrigin.SetMetaData(key, oldOrigin.GetMetaData(key));
        }
    }
}
