/*
 * Rebuilds a segment from a comparison result. Common units go into the segment or its open
 * containers, units only in the first list go into Delete revisions, and units only in the second
 * go into Insert revisions. A stack tracks open containers, with the segment itself as the
 * fallback when the stack is empty. Text between tags is handed to TextAnnotationUtils with the
 * term entries, and tags are recreated through LiteTagFactory from their names and the tag
 * mappings.
 */
using OpenAI.Provider.Model;
using OpenAI.Provider.Utils;
using SegmentComparer.Structure;
using MideLix.BcmLite;
using RevisionType = Garletor.Core.Bcm.BcmModel.RevisionType;
using System.Collections.Generic;
using Drarovex.Terminology.API.Model;

namespace OpenAI.Provider.Services
{
    public class LiteSegmentProcessorService
    {
        /// <summary>
        /// Shared by every text flush of one segment, so term markup numbering continues across
        /// comparison units. ProcessSegment resets it to 1, and all calls on one instance share it.
        /// </summary>
        private int termbaseIndex;
        public Segment ProcessSegment(ComparisonResult comparisonResult, string segmentNumber, List<TermEntry> termEntries, List<LiteTagMapping> tagMappings)
        {
            termbaseIndex = 1;
            return CreateSegment(comparisonResult.ComparisonUnits, segmentNumber, termEntries, tagMappings);
        }

        private Segment CreateSegment(IEnumerable<ComparisonUnit> comparisonUnits, string segmentNumber, List<TermEntry> termEntries, List<LiteTagMapping> tagMappings)
        {
            Segment result = new Segment(segmentNumber);
            Stack<MarkupDataContainer> containers = new Stack<MarkupDataContainer>();

            // Counts the tags created across all units, starting at 1. It is passed by ref, so
            // numbering continues from one unit to the next.
            int index = 1;
            foreach (ComparisonUnit unit in comparisonUnits)
            {
                MarkupDataContainer current = containers.Count > 0 ? containers.Peek() : result;

                switch (unit.Type)
                {
                    case ComparisonUnit.ComparisonType.Common:
                        // Common content leaves an open revision only when the revision itself is
                        // on top; a tag pair or locked container opened inside a revision stays
                        // current.
                        if (current is RevisionContainer)
                        {
                            containers.Pop();
                            current = containers.Count > 0 ? containers.Peek() : result;
                        }
                        IterateSections(result, unit.Sections, containers, ref current, termEntries, ref index, tagMappings);
                        break;

                    case ComparisonUnit.ComparisonType.OnlyInFirst:
                        current = EnsureRevisionContainer(result, containers, current, RevisionType.Delete);
                        IterateSections(result, unit.Sections, containers, ref current, termEntries, ref index, tagMappings);
                        break;

                    case ComparisonUnit.ComparisonType.OnlyInSecond:
                        current = EnsureRevisionContainer(result, containers, current, RevisionType.Insert);
                        IterateSections(result, unit.Sections, containers, ref current, termEntries, ref index, tagMappings);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the container that revision content goes into. Example: after a Delete unit,
        /// current is the Delete container; an OnlyInSecond unit pops it, adds an Insert container
        /// to the parent and pushes that. When current counts as in a revision and is not a
        /// RevisionContainer of another type, it is returned unchanged.
        /// </summary>
        private MarkupDataContainer EnsureRevisionContainer(Segment result, Stack<MarkupDataContainer> containers, MarkupDataContainer current, RevisionType expectedType)
        {
            if (!RevisionUtils.ContainerIsInRevision(current) || (current is RevisionContainer rc && rc.RevisionType != expectedType))
            {
                // Only one level is popped, so the new revision is attached to the container just
                // below the top.
                if (RevisionUtils.ContainerIsInRevision(current))
                    containers.Pop();

                current = containers.Count > 0 ? containers.Peek() : result;

                var rev = new RevisionContainer { RevisionType = expectedType };
                current.Add(rev);
                containers.Push(rev);
                current = containers.Peek();
            }

            return current;
        }

        private void IterateSections(Segment result, List<Section> sections, Stack<MarkupDataContainer> containers, ref MarkupDataContainer current, List<TermEntry> termEntries, ref int index, List<LiteTagMapping> tagMappings)
        {
            // Text sections are concatenated until a tag or the end of the list, so adjacent text
            // becomes one run before term markup is applied.
            string str = string.Empty;
            foreach (Section section in sections)
            {
                if (section is Text textSection)
                {
                    str += textSection.Value;
                }
                else if (section is Tag tagSection)
                {
                    // Text before the tag is flushed into the current container before the tag
                    // changes it.
                    TextAnnotationUtils.TryAddTextMarkup(current, str, ref termbaseIndex, termEntries);
                    str = string.Empty;

                    // Tag names produced by the comparer (TagPairN, Placeholder, Locked) are matched by prefix.
                    if (tagSection.Name.StartsWith("Placeholder"))
                    {
                        current.Add(LiteTagFactory.CreatePlaceholderTag(tagSection.Name, index, tagMappings));
                        ++index;
                    }
                    else if (tagSection.Name.StartsWith("TagPair"))
                    {
                        if (tagSection.Type == SegmentComparer.Structure.Tag.TagType.TagOpen)
                        {
                            TagPair tagPair = LiteTagFactory.CreateTagPair(tagSection.Name, index, tagMappings);
                            ++index;

                            current.Add(tagPair);
                            containers.Push(tagPair);
                            current = containers.Peek();
                        }
                        else if (tagSection.Type == SegmentComparer.Structure.Tag.TagType.TagClose)
                        {
                            // A close tag pops only when the top container is a TagPair; otherwise
                            // it is ignored and the stack is left unchanged.
                            if (current is TagPair)
                            {
                                containers.Pop();
                                // Popping the last container falls back to the segment.
                                current = containers.Count > 0 ? containers.Peek() : result;
                            }
                        }
                    }
                    else if (tagSection.Name.StartsWith("Locked"))
                    {
                        if (tagSection.Type == SegmentComparer.Structure.Tag.TagType.TagOpen)
                        {
                            var lockedTagPair = new LockedContentContainer();
                            // Locked containers take no number but still advance index, so the
                            // next tag gets the following number.
                            ++index;

                            current.Add(lockedTagPair);
                            containers.Push(lockedTagPair);
                            current = containers.Peek();
                        }
                        else if (tagSection.Type == SegmentComparer.Structure.Tag.TagType.TagClose)
                        {
                            if (current is LockedContentContainer)
                            {
                                containers.Pop();
                                current = containers.Count > 0 ? containers.Peek() : result;
                            }
                        }
                    }
                }
            }

            // Flushes trailing text. Because current is a ref, the caller keeps whatever container
            // the sections left open for the next unit.
            TextAnnotationUtils.TryAddTextMarkup(current, str, ref termbaseIndex, termEntries);
        }
    }
}
