/*
 * Applies reviewed target segments, looked up by paragraph and segment id in an update cache, to
 * the unlocked, non-structure paragraphs that pass through this content processor, then hands each
 * paragraph on to the base processor. For each segment pair it first compares stored source and
 * target hashes with the current ones to see whether the document changed after the hashes were
 * taken. It then classifies the reviewed segment against the current target by its comments,
 * revisions and tag pairs. Unchanged segments only get a status update, formatting-only
 * differences are reported as warnings, and other changes replace the target content and adjust
 * its status and origin.
 */
using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor;
using Garletor.ProjectApi.AutomaticTasks.MelsaRia.Visitors;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
  /// <summary>
  /// Import target review processor
  /// </summary>
  internal class TargetReviewImportProcessor : AbstractBilingualContentProcessor
  {
    private readonly ILogger _log;
    /// <summary>
    /// May be null; GetSegmentUpdate then returns no updates.
    /// </summary>
    private readonly SegmentsUpdateCache _segmentUpdateCache;
    /// <summary>
    /// Stored source and target hashes, keyed by paragraph id, an underscore and segment id, and
    /// read by CheckConflictSegmentChange.
    /// </summary>
    private readonly SegmentHashes _segmentsHash;
    private readonly IExecutingTaskFile _taskFile;
    private readonly GarletorXliffConvertorSettings _settings;
    private readonly IDocumentItemFactory _itemFactory;
    private readonly bool _updateChangedSegment = true;

    public TargetReviewImportProcessor(GarletorXliffConvertorSettings settings, SegmentsUpdateCache segmentsUpdateCache, 
      SegmentHashes segmentsHash, IExecutingTaskFile taskFile, IDocumentItemFactory itemFactory,
      ILogger log)
    {
      _itemFactory = itemFactory;
      _settings = settings;
      _segmentUpdateCache = segmentsUpdateCache;
      _segmentsHash = segmentsHash;
      _taskFile = taskFile;
      _log = log;
    }
    
    /// <summary>
    /// Structure paragraphs and locked paragraphs are forwarded untouched. Every other paragraph
    /// still reaches the base processor after its segments are handled, so the output keeps all
    /// paragraphs.
    /// </summary>
    public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
    {
      // structure paragraph
      if (paragraphUnit.IsStructure)
      { 
        base.ProcessParagraphUnit(paragraphUnit);
        return;
      }

      if (paragraphUnit.Properties.LockType != LockTypeFlags.Unlocked)
      {
        base.ProcessParagraphUnit(paragraphUnit);
        return;
      }

      var paragraphUnitId = paragraphUnit.Properties.ParagraphUnitId.Id;

      foreach (var segmentPair in paragraphUnit.SegmentPairs)
      {
        var segmentId = segmentPair.Properties.Id.Id;
        // True when no hash was stored or the stored hashes differ; segmentHashFound tells those
        // two cases apart for the warning text.
        var segmentWasChanged = CheckConflictSegmentChange(paragraphUnitId, segmentPair, out var segmentHashFound);

        // A null result means the review holds no version of this segment, and the pair is left as
        // it is.
        var updatedSegment = GetSegmentUpdate(paragraphUnitId, segmentId);

        if (updatedSegment != null)
        {
          ParagraphDebug.Log(updatedSegment, "updated segment found:");
          // Besides classifying, this call rewrites tag pairs in updatedSegment whenever the
          // result is not NoChange, so content moved in later already carries the original
          // formatting.
          var reviewChange = DetectReviewChange(segmentPair.Target, updatedSegment, _itemFactory);
          if (reviewChange == SegmentReviewChange.NoChange)
          {
            // unchanged segment in review file - only the status is updated
            if (segmentWasChanged)
            {
              // The warning tells apart a segment whose stored hashes no longer match from one
              // that had no stored hash at all.
              var markup = segmentHashFound ? StringResources.ImportWarning_TargetSegmentUpdated : StringResources.ImportError_CannotFindSegmentHash;
              var message = string.Format(markup, segmentPair.Properties.Id.Id);
              _taskFile.ReportMessage(
                StringResources.ImportFromExternalReviewTask_Name,
                $"{message}: [{_taskFile.LanguageFile.LocalFilePath}]", MessageLevel.Warning);
            }
            // Passing false means only the settings for unchanged segments can alter the level.
            segmentPair.Properties.ConfirmationLevel = UpdateSegmentStatus(false, segmentPair.Properties.ConfirmationLevel);
          }
          else if (reviewChange == SegmentReviewChange.FormattingOnlyChange)
          {
            // Formatting-only differences are reported with paragraph and segment id, but the
            // target content is left as it is.
            var markup = string.Format(StringResources.ImportError_NewFormatting, paragraphUnitId, segmentId);

            _taskFile.ReportMessage(
              StringResources.ImportFromExternalReviewTask_Name,
              markup,
              MessageLevel.Warning);
          }
          else
          {
            // check the segment in the file is really changed - not detectable
            // via modification check
            if ((segmentWasChanged && !_updateChangedSegment))
            {
              var markup = string.Format(StringResources.ImportError_TargetSegmentUpdated, segmentPair.Properties.Id.Id);

              throw new AutomaticTaskException($"{markup}: [{_taskFile.LanguageFile.LocalFilePath}]");
            }

            LogSegmentUpdate(paragraphUnitId, segmentId, updatedSegment);

            // Accepted changes also move the reviewed content in, but pass false, so status is set
            // as for an unchanged segment; only Updated counts as a changed segment.
            UpdateSegmentContent(segmentPair.Target, updatedSegment, reviewChange == SegmentReviewChange.Updated);
          }
        }
      }

      base.ProcessParagraphUnit(paragraphUnit);
    }

    /// <summary>
    /// Both segments are walked once into collectors, and the comparison reads the collected lists.
    /// Formatting is resolved only after the comparison, and only the reviewed segment is modified.
    /// </summary>
    private SegmentReviewChange DetectReviewChange(ISegment originalSegment, ISegment reviewedSegment, IDocumentItemFactory itemFactory)
    {
      var _originalReviewChias = new SegmentReviewCollector(originalSegment);
      var _reviewed = new SegmentReviewCollector(reviewedSegment);
      var reviewChange = _originalReviewChias.CompareToReview(_reviewed);
      if (reviewChange != SegmentReviewChange.NoChange)
      {
        // resolve formatting changes via review
        _reviewed.ResolveReviewFormatting(_originalReviewChias, itemFactory);
      }
      return reviewChange;
    }

    /// <summary>
    /// The target keeps its own object and properties; only its children are swapped for the
    /// reviewed items, which leaves updatedSegment empty.
    /// </summary>
    private void UpdateSegmentContent(ISegment segment, ISegment updatedSegment, bool updateStatus)
    {
      ParagraphDebug.Log(segment, "updated from: ");
      ParagraphDebug.Log(updatedSegment, "updated to: ");
      // remove the segment with the review marks
      segment.Clear();
      updatedSegment.MoveAllItemsTo(segment);
      segment.Properties.ConfirmationLevel = UpdateSegmentStatus(updateStatus, segment.Properties.ConfirmationLevel);

      // Marks the target as interactively edited and keeps its previous origin as the origin
      // before adaptation.
      UpdateSegmentOrigin(segment.Properties.TranslationOrigin, "interactive");

      if (segment.Properties != null && segment.Properties.TranslationOrigin != null)
      {
        // reset the context match level - the text context already exist in the file
        segment.Properties.TranslationOrigin.TextContextMatchLevel = TextContextMatchLevel.None;
      }
    }

    /// <summary>
    /// Calls to this method are compiled only into DEBUG builds.
    /// </summary>
    [Conditional("DEBUG")]
    private void LogParagraph(IParagraph paragraph, string message)
    {
      ParagraphDebug.Log(paragraph, message);
    }

    private void UpdateSegmentOrigin(ITranslationOrigin translationOrigin, string newOrigin)
    {
      if (translationOrigin != null)
      {
        // A snapshot is needed because the same object is changed next; storing translationOrigin
        // itself would make it its own prior origin and lose the old values.
        var origin = (ITranslationOrigin)translationOrigin.Clone();
        translationOrigin.OriginBeforeAdaptation = origin;
        translationOrigin.OriginType = newOrigin;
        translationOrigin.OriginSystem = null;
      }
    }

    /// <summary>
    /// Example: with mode HasTarget and UpdateSegmentStatusChanged set, a changed segment gets
    /// NewSegmentStatusChanged. With mode All, an unchanged segment gets NewSegmentStatusAll only
    /// if UpdateSegmentStatusNotChanged is set. Any other combination keeps originalStatus.
    /// </summary>
    private ConfirmationLevel UpdateSegmentStatus(bool segmentWasChanged, ConfirmationLevel originalStatus)
    {
      if (segmentWasChanged && _settings.ImportUpdateSegmentMode == GarletorXliffConvertorSettings.UpdateSegmentMode.HasTarget && _settings.UpdateSegmentStatusChanged)
      {
        return _settings.NewSegmentStatusChanged;
      }
      if (_settings.ImportUpdateSegmentMode == GarletorXliffConvertorSettings.UpdateSegmentMode.All)
      { 
        if (_settings.UpdateSegmentStatusChanged && segmentWasChanged)
        {
          return _settings.NewSegmentStatusChanged;
        }
        if (_settings.UpdateSegmentStatusNotChanged && !segmentWasChanged)
        {
          return _settings.NewSegmentStatusAll;
        }
      }
      return originalStatus;
    }

    /// <summary>
    /// Returns true when no hash is stored for the segment, or when the stored source or target
    /// hash differs from the current one. isSegmentFound is true only in the differing case and
    /// false otherwise, including when nothing changed.
    /// </summary>
    private bool CheckConflictSegmentChange(string paragraphId, ISegmentPair segmentPair, out bool isSegmentFound)
    {
      isSegmentFound = false;
      // compare segments
      var segmentHashKey = paragraphId + "_" + segmentPair.Properties.Id.Id;
      if (_segmentsHash.ContainsSegment(segmentHashKey))
      {
        var segmentHash = _segmentsHash[segmentHashKey];
        // Current hashes are rendered with the invariant culture, so the string comparison with
        // stored values does not depend on the thread culture.
        var originalSourceHashCode = segmentPair.Source.GetHashCode().ToString(CultureInfo.InvariantCulture);
        var originalTargetHashCode = segmentPair.Target.GetHashCode().ToString(CultureInfo.InvariantCulture);
        
        if (string.Compare(segmentHash.TargetHash, originalTargetHashCode,
              StringComparison.InvariantCulture) != 0 || string.Compare(
              segmentHash.SourceHash, originalSourceHashCode,
              StringComparison.InvariantCulture) != 0)
        {
          isSegmentFound = true;
          return true;
        }
      }
      else
      {
        isSegmentFound = false;
        return true;
      }        
      return false;
    }

    /// <summary>
    /// Log segment update
    /// </summary>
    /// <param name="paragraphId">Paragraph id</param>
    /// <param name="segmentId">Segment id</param>
    /// <param name="segment">updated segment</param>
    private void LogSegmentUpdate(string paragraphId, string segmentId, ISegment segment)
    {
      _log.LogInformation($"paragraph ({paragraphId}) segment {segmentId} is updated to: {segment}");
    }

    /// <summary>
    /// Get the updated segment from the update cache
    /// </summary>
    /// <param name="paragraphId">Paragraph id</param>
    /// <param name="segmentId">Segment id</param>
    /// <returns></returns>
    private ISegment GetSegmentUpdate(string paragraphId, string segmentId)
    {
      // Without a cache, no segment is updated and every paragraph passes through with its content
      // unchanged.
      if (_segmentUpdateCache == null)
      {
        return null;
      }

      return _segmentUpdateCache.GetSegment(paragraphId, segmentId);
    }

    /// <summary>
    /// Result of comparing the current target with its reviewed version. Updated and Accepted both
    /// lead to the reviewed content being applied.
    /// </summary>
    private enum SegmentReviewChange 
    {
      NoChange,
      Updated,
      Accepted,
      FormattingOnlyChange,
    }

    /// <summary>
    /// Walks a segment tree and collects comment and revision markers in pre-order and tag pairs in
    /// post-order, so nested tag pairs come before their enclosing pair. Placeholders, text,
    /// location markers and locked content are not descended into.
    /// </summary>
    private class SegmentReviewCollector : IMarkupDataVisitor
    {
      private readonly List<ICommentMarker> _comments = new List<ICommentMarker>();
      private readonly List<IRevisionMarker> _revions = new List<IRevisionMarker>();
      private readonly List<ITagPair> _tagPairs = new List<ITagPair>();

      /// <summary>
      /// Collection happens at construction, so the lists reflect the segment as it was when the
      /// collector was created.
      /// </summary>
      public SegmentReviewCollector(ISegment segment)
      {
        VisitChildren(segment);
      }

      public IList<ICommentMarker> Comments => _comments;
      public IList<IRevisionMarker> Revisions => _revions;
 
      /// <summary>
      /// Checks run in the order comments, revisions, tag pairs, and the first decisive check
      /// returns. Example: an original with comments A and B against a review holding only A gives
      /// Accepted without looking at revisions or tags. A review holding A and C has an equal
      /// count, but C differs from B at the same position, so the result is Updated.
      /// </summary>
      public SegmentReviewChange CompareToReview(SegmentReviewCollector review)
      {
        // if the review has same count of comments and revisions
        // consider that the segment is not changed but not accepted
        // In the review file, the comments can be added to the comments track changes too.
        // if there are comments left in the review file, consider the segment as updated

        // check for comments
        if (this._comments.Count < review.Comments.Count)
        {
          return SegmentReviewChange.Updated;
        }

        if (this._comments.Count == review.Comments.Count)
        {
          // check the comment text
          for (var i = 0; i < Comments.Count; i++)
          {
            // The comparison is positional, so the same comments in another order count as
            // Updated.
            if (!Comments[i].Equals(review.Comments[i]))
            {
              return SegmentReviewChange.Updated;
            }
          }
        }
        else
        {
          // if the comments in the review are not in the initial segment and the initial segment doesn't have them before reviewed
          // then the segment is changed
          if (review.Comments.Any(comment => !_comments.Contains(comment)))
          {
            return SegmentReviewChange.Updated;
          }
          // Reached only when the review has fewer comments and all of them exist in the original,
          // i.e. some were removed. Returns immediately without checking revisions.
          return SegmentReviewChange.Accepted;
        }
        // check for revisions
        if (_revions.Count < review.Revisions.Count)
        {
          return SegmentReviewChange.Updated;
        }

        if (_revions.Count == review.Revisions.Count)
        {
          // check the revisions text
          for (var i = 0; i < _revions.Count; i++)
          {
            if (!_revions[i].Equals(review.Revisions[i]))
            {
              return SegmentReviewChange.Updated;
            }
          }
        }
        else
        {
          // if the revisions in the review are not in the initial segment and the initial segment doesn't have them before reviewed
          // then the segment is changed
          if (review.Revisions.Any(revision => !_revions.Contains(revision)))
          {
            return SegmentReviewChange.Updated;
          }
          return SegmentReviewChange.Accepted;
        }

        // Comments and revisions match at this point, so tag pair differences count only as
        // formatting.
        if (_tagPairs.Count != review._tagPairs.Count)
        {
          return SegmentReviewChange.FormattingOnlyChange;
        }

        // The counts are equal here, so indexing both lists by the review count stays in range.
        for (var i = 0; i < review._tagPairs.Count; i++)
        {
          if (_tagPairs[i].StartTagProperties.TagContent != review._tagPairs[i].StartTagProperties.TagContent)
          {
            return SegmentReviewChange.FormattingOnlyChange;
          }
        }

        return SegmentReviewChange.NoChange;
      }

      /// <summary>
      /// Tag pairs are matched by start tag content using the first original pair found, so several
      /// reviewed pairs with the same content all take that one pair's formatting. Inner pairs come
      /// first in the list, so they are replaced before their outer pair moves its content, and the
      /// moved content includes those replacements.
      /// </summary>
      public void ResolveReviewFormatting(SegmentReviewCollector original, IDocumentItemFactory itemFactory)
      {
        if (_tagPairs.Count == 0)
        {
          return;
        }

        for (int i = 0; i < _tagPairs.Count; i++)
        {
          var reviewedTagPair = _tagPairs[i];
          // find original tag pair and restore related formatting
          var originalTagPair = original._tagPairs.Find(tp => tp.StartTagProperties.TagContent == reviewedTagPair.StartTagProperties.TagContent);
          if (originalTagPair != null)
          {
            // replace with original to restore formatting
            // but keep and move the TG content of the review
            var clone = (ITagPair)originalTagPair.Clone();
            clone.Clear();
            reviewedTagPair.MoveAllItemsTo(clone);

            ReplaceTagPair(reviewedTagPair, clone);
            // The list entry is updated so it points at the pair that is now in the tree.
            _tagPairs[i] = clone;
          }
          else
          {
            // add new markup tag
            var newMarkupTagPropertiesId = itemFactory.PropertiesFactory.CreateStartTagProperties(
              reviewedTagPair.StartTagProperties.TagContent);
            reviewedTagPair.StartTagProperties.TagId = newMarkupTagPropertiesId.TagId;
          }
        }
      }

      private void ReplaceTagPair (ITagPair from, ITagPair to)
      {
        // Removing and then inserting at the same index keeps sibling order.
        var parent = from.Parent;
        int index = @from.IndexInParent;
        parent.RemoveAt(index);
        parent.Insert(index, to);
      }

      public void VisitTagPair(ITagPair tagPair)
      {
        // Children are visited before the pair is added, which gives post-order.
        VisitChildren(tagPair);
        _tagPairs.Add(tagPair);
      }

      public void VisitPlaceholderTag(IPlaceholderTag tag)
      {
        // do nothing   
      }

      public void VisitText(IText text)
      {
        // do nothing  
      }

      public void VisitSegment(ISegment segment)
      {
        VisitChildren(segment);
      }

      public void VisitLocationMarker(ILocationMarker location)
      {
        // do nothing      
      }

      public void VisitCommentMarker(ICommentMarker commentMarker)
      {
        _comments.Add(commentMarker);
        VisitChildren(commentMarker);
      }

      public void VisitOtherMarker(IOtherMarker marker)
      {
        VisitChildren(marker);
      }

      /// <summary>
      /// Locked content is not descended into, so markers and tags inside it are not collected.
      /// </summary>
      public void VisitLockedContent(ILockedContent lockedContent)
      {
        // do nothing
      }

      public void VisitRevisionMarker(IRevisionMarker revisionMarker)
      {
        _revions.Add(revisionMarker);
        VisitChildren(revisionMarker);
      }

      private void VisitChildren(IAbstractMarkupDataContainer container)
      {
        foreach (var c in container)
        {
          // Each child calls back into the matching Visit method, which drives the recursion.
          c.AcceptVisitor(this);
        }
      }
    }
  }
}
