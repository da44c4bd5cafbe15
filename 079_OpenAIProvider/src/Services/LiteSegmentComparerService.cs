/*
 * Converts two lists of segment model elements into the comparer's section lists and diffs them.
 * Plain text and generic placeholders become Text sections. Tag pairs, placeholders and locked
 * markers become Tag sections whose names carry the prefixes the segment processor later matches
 * on. The comparison units in the result are what LiteSegmentProcessorService rebuilds a segment
 * from.
 */
using SegmentComparer;
using SegmentComparer.Structure;
using System.Collections.Generic;

namespace OpenAI.Provider.Services
{
    public class LiteSegmentComparerService
    {
        private readonly Comparer _comparer;

        public LiteSegmentComparerService()
        {
            _comparer = new Comparer();
        }

        public ComparisonResult GetComparisonResult(IEnumerable<Model.Element> originalElements, IEnumerable<Model.Element> updatedElements, bool includeTags)
        {
            // If either list is null the result is null rather than an empty comparison.
            if (originalElements == null) { return null; }
            if (updatedElements == null) { return null; }

            var originalSections = GetSegmentSections(originalElements);
            var updatedSections = GetSegmentSections(updatedElements);

            return _comparer.CompareSegment("0", originalSections, updatedSections, includeTags);
        }

        private List<Section> GetSegmentSections(IEnumerable<Model.Element> elements)
        {
            var sections = new List<Section>();

            foreach (var element in elements)
            {
                if (element is Model.ElementText elementText)
                {
                    sections.Add(new Text { Value = elementText.Text });
                }
                else if (element is Model.ElementTagPair elementTagPair)
                {
                    var name = @"TagPair";
                    Tag.TagType type;

                    if (elementTagPair.Type == Model.Element.TagType.TagOpen)
                    {
                        type = SegmentComparer.Structure.Tag.TagType.TagOpen;
                        // Tag ids are folded into the text, e.g. id 3 gives "<TagPair3>" and
                        // "</TagPair3>", so open and close tags of different pairs never compare
                        // as equal; the name is "TagPair3", the tag mapping's id the processor
                        // rebuilds the tag from.
                        name = $"<{name}{elementTagPair.TagId}>";
                    }
                    else
                    {
                        type = SegmentComparer.Structure.Tag.TagType.TagClose;
                        name = $"</{name}{elementTagPair.TagId}>";
                    }

                    // Name holds the prefix plus the id, e.g. TagPair3, while Text holds the
                    // bracketed form. Open and close tags share Id and Name and differ in Type and
                    // Text.
                    sections.Add(new Tag { Id = elementTagPair.TagId, Name = @"TagPair" + elementTagPair.TagId, Type = type, Text = name });
                }
                else if (element is Model.ElementPlaceholder placeholderElement)
                {
                    // Every placeholder gets the same Name and Text and differs only by Id, so the
                    // processor sees just the bare Placeholder name.
                    sections.Add(new Tag { Id = placeholderElement.TagId, Name = "Placeholder", Text = "</Placeholder>", Type = Tag.TagType.Other });
                }
                else if (element is Model.ElementGenericPlaceholder genericPlaceholderElement)
                {
                    // Generic placeholders are compared as their text equivalent, so after
                    // processing they come back as ordinary text, not tags.
                    sections.Add(new Text { Value = genericPlaceholderElement.TextEquivalent });
                }
                else if (element is Model.ElementLocked elementLocked)
                {
                    // All locked markers share the id Locked. Start and end map to open and close
                    // tags, which the processor turns into a LockedContentContainer.
                    sections.Add(new Tag { Id = @"Locked", Name = @"Locked", Text = elementLocked.Type == Model.ElementLocked.LockType.LockStart ? @"<Locked>" : @"</Locked>", Type = elementLocked.Type == Model.ElementLocked.LockType.LockStart ? SegmentComparer.Structure.Tag.TagType.TagOpen : SegmentComparer.Structure.Tag.TagType.TagClose });
                }
            }
            return sections;
        }
    }
}
