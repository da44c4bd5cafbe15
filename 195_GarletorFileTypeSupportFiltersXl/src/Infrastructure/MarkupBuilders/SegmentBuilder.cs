/*
 * Builds the segment layer of each paragraph unit while an XLIFF unit is read, first from its
 * source side and then from its target side. On the source pass each segment is created twice from
 * one set of pair properties. One copy goes into the current source container and becomes the new
 * container. The other is kept in SegmentCache under its marker id and in AllSegmentsFromTarget.
 * On the target pass AssignSegment pulls that cached segment into the target tree, and
 * AddRemainingTargetSegments later places any leftovers at positions that mirror the source;
 * OriginType and MatchPercent must be set before the pair properties are created, because creating
 * them resets both.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.BuilderHelpers.Segment;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.MarkupContexts;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.Messages;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Xliff.Resources;
using ConfirmationLevel = Garletor.Core.Globalization.ConfirmationLevel;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders
{
    internal class SegmentBuilder : BaseBuilder
    {
        /// <summary>
        /// Replaced by CreateCurrentSegmentPairProperties for each new pair;
        /// GetSegmentPairProperties creates it on first use while it is still null.
        /// </summary>
        internal ISegmentPairProperties CurrentSegmentPairProperties;
        /// <summary>
        /// Marker id of the segment being built; null means the next pair gets a generated numeric
        /// id instead.
        /// </summary>
        internal SegmentMarkerId SegmentMarkerId;
        /// <summary>
        /// Every target-side segment made by CreatePairedSegment since the last Reset; the bulk
        /// lock, confirmation-level and translation-origin methods act on this list.
        /// </summary>
        internal List<ISegment> AllSegmentsFromTarget;
        /// <summary>
        /// OriginType and MatchPercent are pending values for the next pair properties; Resets sets
        /// them back to null and 0 once they are used.
        /// </summary>
        internal string OriginType;
        internal byte MatchPercent;
        internal readonly SegmentCache SegmentCache;
        internal readonly MessageReporter MessageReporter;
        private readonly IDocumentItemFactory _documentItemFactory;
        private readonly IPropertiesFactory _propertiesFactory;
        /// <summary>
        /// Counter behind generated ids: it is incremented once per pair without a marker id and
        /// rolled back by DecrementSegmentId.
        /// </summary>
        private long _generatedSegmentId;
        private readonly CloneHelper _cloneHelper;
        private readonly MatchHelper _matchHelper;
        private readonly ContentsHelper _contentsHelper;
        private readonly PropertiesHelper _propertiesHelper;
        /// <summary>
        /// These statuses are mapped only while OriginType is not already auto-propagated.
        /// </summary>
        private readonly Dictionary<string, string> _originTypeDictionaryAutoPropagated = new Dictionary<string, string>()
        {
            { "ManuallyConfirmed", "interactive" },
            { "Proofread", "tm" }
        };
        /// <summary>
        /// These statuses are mapped unconditionally, overriding any earlier value including
        /// auto-propagated.
        /// </summary>
        private readonly Dictionary<string, string> _originTypeDictionary = new Dictionary<string, string>()
        {
            { "MachineTranslated", "mt" },
            { "PartiallyEdited", "interactive" },
            { "NotStarted", "not-translated" }
        };

        public SegmentBuilder(IDocumentItemFactory documentItemFactory,
            IPropertiesFactory propetiesFactory,
            ContainersContext containersContext,
            PropertiesContext propertiesContext,
            MessageReporter messageReporter)
            : base(containersContext, propertiesContext)
        {
            _documentItemFactory = documentItemFactory;
            _propertiesFactory = propetiesFactory;
            MessageReporter = messageReporter;
            AllSegmentsFromTarget = new List<ISegment>();

            SegmentCache = new SegmentCache();

            _cloneHelper = new CloneHelper();
            _matchHelper = new MatchHelper(documentItemFactory, propetiesFactory);
            _contentsHelper = new ContentsHelper();
            _propertiesHelper = new PropertiesHelper();
        }

        /// <summary>
        /// On the source side this creates the pair and caches the target half under the marker id.
        /// On the target side it fetches that cached segment, adds it to the current container and
        /// pushes the container; for an empty element the current container is left unchanged, so
        /// no content nests inside the segment.
        /// </summary>
        internal void AssignSegment(string id = null, bool isEmptyElement = false)
        {
            SegmentMarkerId = _propertiesHelper.SetCurrentSegmentId(id);

            if (ContainersContext.CurrentParagraph.IsSource)
            {
                var segmentPair = CreatePairedSegment();

                SegmentCache.Add(SegmentMarkerId, segmentPair);
            }
            else
            {
                // An empty cache means no source segments were read for this unit, so the
                // structure is rejected with the unit's id in the message.
                if (!SegmentCache.HasSegmentsWithGeneratedIds() && !SegmentCache.HasSegmentsWithXliffIds())
                {
                    throw new FileTypeSupportException(string.Format(StringResources.Invalid_Transunit_Structure,ContainersContext.CurrentParagraphUnit.Properties.ParagraphUnitId.Id));
                }
                var segment = SegmentCache.Get(SegmentMarkerId);

                // An id with no cached counterpart is reported and skipped, leaving the containers
                // untouched.
                if (segment == null)
                {
                    MessageReporter.PerformErrorActions();
                    return;
                }

                ContainersContext.CurrentContainer.Add(segment);
                ContainersContext.PreviousContainers.Push(ContainersContext.CurrentContainer);

                if (!isEmptyElement)
                {
                    ContainersContext.CurrentContainer = segment;
                }
            }
        }

        /// <summary>
        /// Discards everything built for the current paragraph unit and returns to the source side.
        /// DecrementSegmentId must run before ResetSegmentCache, because it subtracts the count of
        /// cached generated-id segments, which is zero once the cache is cleared.
        /// </summary>
        internal void ResetCurrentParagraph()
        {
            ContainersContext.CurrentParagraphUnit.Source.Clear();
            ContainersContext.CurrentParagraphUnit.Target.Clear();
            DecrementSegmentId();
            ResetSegmentCache();
            ContainersContext.SwitchParagraphToSource();
            ClearSubFlowElements();
        }

        private void ClearSubFlowElements()
        {
            PropertiesContext.SourceSubParagraphsMatchingCache.Clear();
            ContainersContext.SubElementOffsets.Clear();
            PropertiesContext.SubParagraphUnits.Clear();
        }

        /// <summary>
        /// Builds the single segment of a sub-flow paragraph; clearing SegmentMarkerId forces a
        /// generated id. Single() throws unless the source, or on the target side the target, holds
        /// exactly one item; on the target side that item is the paired segment added here during
        /// the source pass.
        /// </summary>
        internal void AssignSubSegment()
        {
            SegmentMarkerId = null;

            if (ContainersContext.CurrentParagraph.IsSource)
            {
                var segmentPair = CreatePairedSegment();

                ContainersContext.CurrentContainer = ContainersContext.CurrentParagraphUnit.Source.Single() as ISegment;
                // The paired segment goes straight into the target root rather than into
                // SegmentCache.
                ContainersContext.CurrentParagraphUnit.Target.Add(segmentPair);
            }
            else
            {
                ContainersContext.CurrentContainer = ContainersContext.CurrentParagraphUnit.Target.Single() as ISegment;
            }
        }

        /// <summary>
        /// Both segments are built from the same CurrentSegmentPairProperties instance. The first
        /// is attached to the current container and becomes the new container, with the old one
        /// pushed for a later return, while the second is only recorded and returned.
        /// </summary>
        internal ISegment CreatePairedSegment()
        {
            CreateCurrentSegmentPairProperties();

            var segment = _documentItemFactory.CreateSegment(CurrentSegmentPairProperties);
            ContainersContext.CurrentContainer.Add(segment);
            ContainersContext.PreviousContainers.Push(ContainersContext.CurrentContainer);
            ContainersContext.CurrentContainer = segment;

            var pairedSegment = _documentItemFactory.CreateSegment(CurrentSegmentPairProperties);
            AllSegmentsFromTarget.Add(pairedSegment);

            return pairedSegment;
        }

        /// <summary>
        /// Only source-side calls record anything. Without a marker id the identifier is the last
        /// generated id, read rather than incremented, so it names the most recently generated
        /// pair. The dictionary must not be null.
        /// </summary>
        internal void StoreCurrentSegmentMetadata(Dictionary<string, string> dictionary)
        {
            if (ContainersContext.CurrentParagraph.IsTarget)
            {
                return;
            }

            // Create a context info so we can add metadata (which includes unknown attributes)
            var contextInfo = _propertiesFactory.CreateContextInfo("segment");
            contextInfo.Purpose = ContextPurpose.Information;
            contextInfo.SetMetaData("segmentIdentifier", SegmentMarkerId == null
                ? GetGeneratedSegmentId()
                : SegmentMarkerId.Value);

            foreach (KeyValuePair<string, string> val in dictionary)
            {
                contextInfo.SetMetaData(val.Key, val.Value);
            }

            // Save this context info in the paragraph unit
            ContainersContext.CurrentParagraphUnit.Properties.Contexts.Contexts.Add(contextInfo);
        }

        /// <summary>
        /// Issues a fresh properties object and id, applies the pending OriginType and MatchPercent
        /// to a new translation origin, then clears both. Example: with the counter at 3 and no
        /// marker id, the pair gets id "4" and the counter stays at 4.
        /// </summary>
        internal void CreateCurrentSegmentPairProperties()
        {
            CurrentSegmentPairProperties = _documentItemFactory.CreateSegmentPairProperties();
            if (SegmentMarkerId == null)
            {
                _generatedSegmentId = _generatedSegmentId + 1;
                CurrentSegmentPairProperties.Id = new SegmentId(Convert.ToString(_generatedSegmentId));
            }
            else
            {
                CurrentSegmentPairProperties.Id = new SegmentId(SegmentMarkerId.Value);
            }
            CurrentSegmentPairProperties.TranslationOrigin = _documentItemFactory.CreateTranslationOrigin();
            // OriginType is passed by ref, so the helper may change it before Resets clears it.
            _propertiesHelper.SettingsOnTranslationOrigin(CurrentSegmentPairProperties, ref OriginType, MatchPercent);

            Resets();
        }

        /// <summary>
        /// Any value that byte.TryParse rejects leaves 0: "95" gives 95, while "300", "-1", "87.5"
        /// or null give 0.
        /// </summary>
        internal void SetMatchPercent(string percent)
        {
            MatchPercent = 0;
            byte.TryParse(percent, out MatchPercent);
        }

        internal string GetGeneratedSegmentId()
        {
            return _generatedSegmentId.ToString();
        }

        /// <summary>
        /// Example: a counter of 5 with two generated-id segments still cached gives 3, so the next
        /// pairs get ids 4 and 5 again.
        /// </summary>
        internal void DecrementSegmentId()
        {
            _generatedSegmentId = _generatedSegmentId - SegmentCache.GetSegmentsWithGeneratedIds().Count;
        }

        /// <summary>
        /// Example: "Proofread" with OriginType null gives "tm", but after
        /// SetOriginTypeAutoPropagated it stays auto-propagated; "NotStarted" gives
        /// "not-translated" in both cases. Unknown statuses change nothing, and a null status
        /// throws from the dictionary lookup.
        /// </summary>
        internal void SetOriginType(string status)
        {
            if (OriginType != "auto-propagated" && _originTypeDictionaryAutoPropagated.ContainsKey(status))
            {
                OriginType = _originTypeDictionaryAutoPropagated[status];
            }

            if (_originTypeDictionary.ContainsKey(status))
            {
                OriginType = _originTypeDictionary[status];
            }
        }

        internal virtual void SetOriginTypeAutoPropagated()
        {
            OriginType = "auto-propagated";
        }

        /// <summary>
        /// Creating the properties lazily uses up a generated id when there is no marker id, and it
        /// clears the pending origin and match percent.
        /// </summary>
        internal ISegmentPairProperties GetSegmentPairProperties()
        {
            if (CurrentSegmentPairProperties == null)
            {
                CreateCurrentSegmentPairProperties();
            }

            return CurrentSegmentPairProperties;
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, segments are removed when the unit has neither
        /// seg-source nor target metadata and nothing is locked, or when the pair is empty and some
        /// target segment is locked. Otherwise source and target elements are matched and, if the
        /// target is still empty, source content is cloned into it.
        /// </summary>
        internal void CheckSegmentsAndMatch(IMetaDataContainer container)
        {
            if (!IsSegmentedContent(container) && !IsLocked() || _contentsHelper.IsEmptySegmentPair(ContainersContext.CurrentParagraphUnit) && IsLocked())
            {
                _contentsHelper.RemoveSegments(ContainersContext.CurrentParagraphUnit);
            }
            else
            {
                _matchHelper.MatchParagraphElements(ContainersContext);

                if (_contentsHelper.IsTargetEmpty(ContainersContext.CurrentParagraphUnit.Target))
                {
                    _cloneHelper.CloneSourceContentToTarget(ContainersContext.CurrentParagraphUnit);
                }
            }
        }

        private bool IsSegmentedContent(IMetaDataContainer container)
        {
            var metadata = new MetadataWrapper(container);

            return metadata.SegSourceExists() || metadata.TargetExists();
        }

        private void Resets()
        {
            MatchPercent = 0;
            OriginType = null;
        }

        /// <summary>
        /// Places cached target segments that the target pass never claimed, until the target has
        /// as many segments as the source or the cache runs out. Generated-id segments leave in
        /// queue order before any XLIFF-id segment. Each one goes where its same-id source segment
        /// sits: appended to an empty target, at the same index in the target root when the source
        /// parent is the paragraph, or at that index inside the target tag pair with the same tag
        /// id, otherwise appended to the root.
        /// </summary>
        internal void AddRemainingTargetSegments()
        {
            var numberOfTargetSegments = ContainersContext.CurrentParagraphUnit.Target.AllSubItems
                .Count(it => it is ISegment);

            var numberOfSourceSegments = ContainersContext.CurrentParagraphUnit.Source.AllSubItems
                .Count(it => it is ISegment);

            // Equal counts mean nothing is missing, so the cache is left as it is.
            if (numberOfTargetSegments == numberOfSourceSegments)
            {
                return;
            }

            while ((SegmentCache.HasSegmentsWithGeneratedIds() || SegmentCache.HasSegmentsWithXliffIds()) &&
                   numberOfSourceSegments != ContainersContext.CurrentParagraphUnit.Target.AllSubItems.Count(it => it is ISegment))
            {
                ISegment targetSegment;

                if (SegmentCache.HasSegmentsWithGeneratedIds())
                {
                    targetSegment = SegmentCache.GetSegmentsWithGeneratedIds().Dequeue();
                }
                else
                {
                    var segmentsWithXliffIds = SegmentCache.GetSegmentsWithXliffId();
                    var first = segmentsWithXliffIds.First();
                    targetSegment = first.Value;
                    segmentsWithXliffIds.Remove(first.Key);
                }

                // Ids are compared ordinally, so "1" and "01" count as different segments.
                var correspondingSourceSegment = ContainersContext.CurrentParagraphUnit.Source.AllSubItems.ToList()
                                                               .Find(it => it is ISegment && ((ISegment) it).Properties.Id.Id
                                                                               .Equals(targetSegment.Properties.Id.Id, StringComparison.Ordinal));

                var sourceSegmentParent = correspondingSourceSegment.Parent;

                var targetStructureIsEmpty = !ContainersContext.CurrentParagraphUnit.Target.AllSubItems.Any();

                var sourceSegmentParentIsParagraph = sourceSegmentParent is IParagraph;

                if (targetStructureIsEmpty)
                {
                    ContainersContext.CurrentParagraphUnit.Target.Add(targetSegment);
                }
                else if (sourceSegmentParentIsParagraph)
                {
                    AddOrInsert(ContainersContext.CurrentParagraphUnit.Target, correspondingSourceSegment.IndexInParent,
                        targetSegment);
                }
                else
                {
                    var elementToAddSegment = GetSameElementFromTarget(sourceSegmentParent, ContainersContext.CurrentParagraphUnit);

                    if (elementToAddSegment == null)
                    {
                        ContainersContext.CurrentParagraphUnit.Target.Add(targetSegment);
                        // The segment is already placed, so the insert below is skipped.
                        continue;
                    }

                    var elementFromTarget = (IAbstractMarkupDataContainer) elementToAddSegment;

                    AddOrInsert(elementFromTarget, correspondingSourceSegment.IndexInParent, targetSegment);
                }
            }
        }

        /// <summary>
        /// Empties each tracked target segment but keeps it in the list and where it sits in the
        /// tree.
        /// </summary>
        internal void CleanTargetSegmentsContents()
        {
            AllSegmentsFromTarget.ForEach(segment => segment.Clear());
        }

        internal void ResetSegmentCache()
        {
            SegmentCache.ClearSegmentsWithGeneratedIds();
            SegmentCache.ClearSegmentsWithXliffIds();
        }

        /// <summary>
        /// True as soon as any tracked target segment is locked; an empty list gives false.
        /// </summary>
        internal bool IsLocked()
        {
            return AllSegmentsFromTarget.Any(s => s.Properties.IsLocked);
        }

        internal void Reset()
        {
            ResetSegmentCache();
            AllSegmentsFromTarget.Clear();
        }

        internal void AutomaticallyLockSegmentsFromTarget()
        {
            AllSegmentsFromTarget.ForEach(s => { s.Properties.IsLocked = true; });
        }

        internal void SetsProperlyConfirmationLevelToAllSegmentsInStudio(ConfirmationLevel studioStatus)
        {
            AllSegmentsFromTarget.ForEach(s => { s.Properties.ConfirmationLevel = studioStatus; });
        }

        internal void SetsAllSegmentsToApprovedSignedOff()
        {
            AllSegmentsFromTarget.ForEach(s => { s.Properties.ConfirmationLevel = ConfirmationLevel.ApprovedSignOff; });
        }

        /// <summary>
        /// Does nothing for a null or empty status, or for one the helper cannot turn into an
        /// XliffStateQualifier; otherwise the qualifier is mapped onto every tracked target
        /// segment.
        /// </summary>
        internal void SetProperlyTranslationOriginToAllSegmentsInStudio(string translationOriginStatus)
        {
            if (string.IsNullOrEmpty(translationOriginStatus))
            {
                return;
            }

            Settings.XliffStateQualifier qualifier;
            if (!_propertiesHelper.TryConvertToXliffStateQualifier(translationOriginStatus, out qualifier))
            {
                return;
            }

            _propertiesHelper.MapStateQualifiers(qualifier, AllSegmentsFromTarget);
        }

        /// <summary>
        /// An index at or past the end appends the item, so a source index larger than the target
        /// container still places it; for example, index 4 in a 2-item container appends.
        /// </summary>
        private void AddOrInsert(IAbstractMarkupDataContainer container, int index, IAbstractMarkupData markup)
        {
            if (index >= container.Count)
            {
                container.Add(markup);
            }
            else
            {
                container.Insert(index, markup);
            }
        }

        /// <summary>
        /// Only TagPair items of the same runtime type and tag id match, and the first one in
        /// AllSubItems order wins.
        /// </summary>
        private IAbstractMarkupData GetSameElementFromTarget(IAbstractMarkupDataContainer sourceSegmentParent, IParagraphUnit currentParagraphUnit)
        {
            // here we find the same tag pair in the target based on the tag ID. We can do this because we trust that the source segments will always be before the target ones.
            // So even if a tag id is repeated, if the TU is not empty in the output, it means that it was locked, and therefore it won't be in our loop.
            return currentParagraphUnit.Target.AllSubItems.ToList().Find(
                it => it.GetType() == sourceSegmentParent.GetType() && it.GetType().Name.Equals("TagPair", StringComparison.Ordinal) &&
                      ((ITagPair)it).TagProperties.TagId == ((ITagPair)sourceSegmentParent).TagProperties.TagId);
        }

        /// <summary>
        /// Compares segment ids position by position and stops at the end of the shorter list, so
        /// extra segments on either side are ignored. Example: source 1,2,3 and target 1,3 differ
        /// at the second position and return true; source 1,2 and target 1 return false.
        /// </summary>
        internal bool SegmentsAreMismatched()
        {
            var allSegmentsFromSource = ContainersContext.CurrentParagraphUnit.Source.AllSubItems
                                                                .Where(it => it is ISegment)
                                                                .ToList();

            var allSegmentsFromTarget = ContainersContext.CurrentParagraphUnit.Target.AllSubItems
                                                                .Where(it => it is ISegment)
                                                                .ToList();

            while (allSegmentsFromSource.Any() && allSegmentsFromTarget.Any())
            {
                if (!((ISegment)allSegmentsFromSource[0]).Properties.Id.Id.Equals(
                    ((ISegment)allSegmentsFromTarget[0]).Properties.Id.Id, StringComparison.Ordinal))
                {
                    return true;
                }
                allSegmentsFromSource.RemoveAt(0);
                allSegmentsFromTarget.RemoveAt(0);
            }

            return false;
        }

        /// <summary>
        /// Acts only when the source text is empty or whitespace: all source and target items are
        /// dropped and that text is kept as "whitespace" metadata on the unit's first context,
        /// which must exist.
        /// </summary>
        internal void RemoveEmptySegmentAndAddWhitespaceMetadata()
        {
            var paragraphSourceString = ContainersContext.CurrentParagraphUnit.Source.ToString();
            if (!string.IsNullOrWhiteSpace(paragraphSourceString))
            {
                return;
            }

            RemoveSourceAndTarget();

            SetMetadata("whitespace", paragraphSourceString);
        }

        /// <summary>
        /// Defaults to the current unit. Each side is walked from the last index down, so removing
        /// an item does not shift the ones still to be visited.
        /// </summary>
        internal void RemoveSourceAndTarget(IParagraphUnit paragraph = null)
        {
            if (paragraph == null)
            {
                paragraph = ContainersContext.CurrentParagraphUnit;
            }

            for (var i = paragraph.Source.Count - 1; i >= 0; i--)
            {
                paragraph.Source[i].RemoveFromParent();
            }

            for (var i = paragraph.Target.Count - 1; i >= 0; i--)
            {
                paragraph.Target[i].RemoveFromParent();
            }
        }

        private void SetMetadata(string key, string value)
        {
            var contextInfo = ContainersContext.CurrentParagraphUnit.Properties.Contexts.Contexts[0];
            contextInfo.SetMetaData(key, value);
        }

        /// <summary>
        /// The checks read the current unit's first context, while removal applies to the unit
        /// passed in. Segments are removed only when the target has empty segments, nothing tracked
        /// is locked and the metadata records no seg-source.
        /// </summary>
        internal void CheckSegmentsAndRemove(IParagraphUnit paragraphUnit)
        {
            var metadata = ContainersContext.CurrentParagraphUnit.Properties.Contexts.Contexts[0];
            if (_contentsHelper.HasEmptySegments(ContainersContext.CurrentParagraphUnit.Target) && !IsLocked() && !_contentsHelper.SegmentSourceExists(metadata))
            {
                _contentsHelper.RemoveSegments(paragraphUnit);
            }
        }
    }
}
