/*
 * Callers run VisitSegment first, which resets all state and walks the segment through
 * AcceptVisitor double dispatch; each Visit method appends to Text, Elements and TagMappings in
 * document order. GetXml then turns Elements into markup, and UpdateSegment reads a translation in
 * that markup back. It looks up each XML element's name in the TagMappings kept from the visit and
 * rebuilds text through the shared item factory.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using OpenAI.Provider.Model;

namespace OpenAI.Provider.Services
{
    /// <summary>
    /// Reads a document segment into the flat elements, plain text and XML the AI service is sent: a tag pair is
    /// written &lt;TagPairID&gt;…&lt;/TagPairID&gt;, a placeholder &lt;PlaceholderID/&gt; and locked content
    /// &lt;LockedN&gt;…&lt;/LockedN&gt;, ID being the tag's id and N the locked content's number in the segment. The
    /// tags are kept under those names (TagMappings), so that a translation in the same XML is written back into a
    /// segment with the document's own tags.
    /// </summary>
    public class SegmentVisitor : IMarkupDataVisitor
    {
        private const string TagPairName = "TagPair";
        private const string PlaceholderName = "Placeholder";
        private const string LockedName = "Locked";

        private readonly DocumentItemFactory _itemFactory = new DocumentItemFactory();
        private readonly StringBuilder _text = new StringBuilder();
        /// <summary>
        /// Counts locked content within one segment; VisitSegment sets it back to zero, so
        /// numbering restarts at 1 for every segment.
        /// </summary>
        private int _lockedIndex;

        public SegmentVisitor()
        {
            Elements = new List<Element>();
            TagMappings = new List<TagMapping>();
        }

        /// <summary>
        /// The segment's plain text: its text, also inside tags and locked content, without deleted revisions.
        /// </summary>
        public string Text => _text.ToString();

        public List<Element> Elements { get; private set; }

        public List<TagMapping> TagMappings { get; private set; }

        public bool HasXmlTags { get; private set; }

        public bool HasLockedTags { get; private set; }

        /// <summary>
        /// The segment as XML; without tags its tag pairs and placeholders are left out (locked content stays marked,
        /// as it must come back unchanged).
        /// </summary>
        public string GetXml(bool includeTags)
        {
            var xml = new StringBuilder();
            foreach (var element in Elements)
            {
                switch (element)
                {
                    case ElementText text:
                        // Escaping keeps characters such as < and & in the text from being read as
                        // markup when the translation is parsed back.
                        xml.Append(SecurityElement.Escape(text.Text));
                        break;
                    // Without tags no case matches tag pairs or placeholders, so they add nothing,
                    // while the text inside a pair still comes through as its own ElementText
                    // entries.
                    case ElementTagPair tagPair when includeTags:
                        xml.Append(tagPair.Type == Element.TagType.TagOpen ? $"<{TagPairName}{tagPair.TagId}>" : $"</{TagPairName}{tagPair.TagId}>");
                        break;
                    case ElementPlaceholder placeholder when includeTags:
                        xml.Append($"<{PlaceholderName}{placeholder.TagId}/>");
                        break;
                    case ElementLocked locked:
                        xml.Append(locked.Type == Element.TagType.TagOpen ? $"<{LockedName}{locked.TagId}>" : $"</{LockedName}{locked.TagId}>");
                        break;
                }
            }

            return xml.ToString();
        }

        public void VisitSegment(ISegment segment)
        {
            // New lists are assigned rather than cleared, so lists a caller took from an earlier
            // visit keep that segment's content.
            Elements = new List<Element>();
            TagMappings = new List<TagMapping>();
            HasXmlTags = false;
            HasLockedTags = false;
            _lockedIndex = 0;
            _text.Clear();

            if (segment != null)
            {
                VisitChildren(segment);
            }
        }

        /// <summary>
        /// A copy of <paramref name="segment"/> that holds the translation: its text, the tags it names with the
        /// segment's tags from <paramref name="tagMappings"/> (locked content as it was). A translation that is no
        /// XML is taken as text, without its tags.
        /// </summary>
        public ISegment UpdateSegment(ISegment segment, string translation, List<TagMapping> tagMappings)
        {
            // The clone keeps the segment's properties, and Clear drops its content so that only
            // the translation fills it.
            var updatedSegment = (ISegment)segment.Clone();
            updatedSegment.Clear();

            var document = new XmlDocument { PreserveWhitespace = true };
            try
            {
                // The root element lets a fragment with several top-level nodes parse; for example
                // "Hi <TagPair1>you</TagPair1>" yields a text node and one element.
                document.LoadXml("<Translation>" + translation + "</Translation>");
            }
            catch (XmlException)
            {
                // When parsing fails, anything between < and > is removed; for example "a
                // <TagPair1>b" becomes "a b".
                AddText(updatedSegment, Regex.Replace(translation ?? string.Empty, "<[^>]*>", string.Empty));
                return updatedSegment;
            }

            AddNodes(document.DocumentElement, updatedSegment, tagMappings ?? new List<TagMapping>());
            return updatedSegment;
        }

        private void AddNodes(XmlNode parent, IAbstractMarkupDataContainer container, List<TagMapping> tagMappings)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                // Character-data nodes become text, including the whitespace that
                // PreserveWhitespace keeps.
                if (node is XmlCharacterData)
                {
                    AddText(container, node.Value);
                    continue;
                }

                // Other node kinds that are not elements add nothing.
                if (!(node is XmlElement element))
                {
                    continue;
                }

                // Mappings are matched by the element's name, such as TagPair3 or Locked1; if two
                // mappings share a name, the first one wins, and a name no mapping has gives null.
                var markupData = tagMappings.FirstOrDefault(tagMapping => tagMapping.Id == element.Name)?.MarkupData;
                if (markupData is ITagPair tagPair)
                {
                    // The pair keeps its tag data, but its content is rebuilt from what the
                    // translation placed inside the element.
                    var updatedTagPair = (ITagPair)tagPair.Clone();
                    updatedTagPair.Clear();
                    AddNodes(element, updatedTagPair, tagMappings);
                    container.Add(updatedTagPair);
                }
                else if (markupData != null)
                {
                    // Placeholders and locked content are cloned whole, so whatever the
                    // translation wrote inside such an element is ignored and locked content stays
                    // as it was.
                    container.Add((IAbstractMarkupData)markupData.Clone());
                }
                else
                {
                    // An element no mapping knows loses its tag but keeps its content; for example
                    // "<b>x</b>" adds only "x".
                    AddNodes(element, container, tagMappings);
                }
            }
        }

        private void AddText(IAbstractMarkupDataContainer container, string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Empty or null text is skipped above, so no empty text items are added.
                container.Add(_itemFactory.CreateText(_itemFactory.PropertiesFactory.CreateTextProperties(text)));
            }
        }

        private void VisitChildren(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (var item in container)
            {
                item.AcceptVisitor(this);
            }
        }

        public void VisitText(IText text)
        {
            _text.Append(text.Properties.Text);
            Elements.Add(new ElementText { Text = text.Properties.Text });
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            var tagId = tagPair.TagProperties.TagId.Id;
            HasXmlTags = true;
            TagMappings.Add(new TagMapping
            {
                Id = TagPairName + tagId, TagId = tagId, MarkupData = tagPair, Index = TagMappings.Count,
                TextEquivalent = tagPair.StartTagProperties?.DisplayText
            });

            Elements.Add(new ElementTagPair
            {
                TagId = tagId, Type = Element.TagType.TagOpen,
                TagContent = tagPair.StartTagProperties?.TagContent, DisplayText = tagPair.StartTagProperties?.DisplayText
            });
            // Visiting the children between the open and close entries makes the flat Elements
            // list mirror the nesting.
            VisitChildren(tagPair);
            Elements.Add(new ElementTagPair
            {
                TagId = tagId, Type = Element.TagType.TagClose,
                TagContent = tagPair.EndTagProperties?.TagContent, DisplayText = tagPair.EndTagProperties?.DisplayText
            });
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            var tagId = tag.TagProperties.TagId.Id;
            HasXmlTags = true;
            TagMappings.Add(new TagMapping
            {
                Id = PlaceholderName + tagId, TagId = tagId, MarkupData = tag, Index = TagMappings.Count,
                TextEquivalent = tag.Properties?.TextEquivalent
            });

            Elements.Add(new ElementPlaceholder
            {
                TagId = tagId, TagContent = tag.Properties?.TagContent, DisplayText = tag.Properties?.DisplayText,
                TextEquivalent = tag.Properties?.TextEquivalent
            });
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            // The number is incremented before use, so the first locked content becomes Locked1
            // and the second Locked2.
            var tagId = (++_lockedIndex).ToString();
            HasLockedTags = true;
            TagMappings.Add(new TagMapping { Id = LockedName + tagId, TagId = tagId, MarkupData = lockedContent, Index = TagMappings.Count });

            Elements.Add(new ElementLocked { TagId = tagId, Type = Element.TagType.TagOpen });
            // Locked content without content still gets its open and close markers, with nothing
            // between them.
            if (lockedContent.Content != null)
            {
                VisitChildren(lockedContent.Content);
            }
            Elements.Add(new ElementLocked { TagId = tagId, Type = Element.TagType.TagClose });
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            var revisionType = revisionMarker.Properties?.RevisionType;
            // A missing revision type gives null, which differs from all three delete types, so
            // that revision's content is visited.
            if (revisionType != RevisionType.Delete && revisionType != RevisionType.Deleted && revisionType != RevisionType.Del)
            {
                VisitChildren(revisionMarker);
            }
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            VisitChildren(commentMarker);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        /// <summary>
        /// Location markers hold no text, so they add no element, text or mapping.
        /// </summary>
        public void VisitLocationMarker(ILocationMarker location)
        {
        }
    }
}
