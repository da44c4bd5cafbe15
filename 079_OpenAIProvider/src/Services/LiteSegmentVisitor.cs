using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using MideLix.BcmLite;
using MideLix.BcmLite.Annotations;
using MideLix.BcmLite.Common;
using OpenAI.Provider.Model;
using CoreRevisionType = Garletor.Core.Bcm.BcmModel.RevisionType;

namespace OpenAI.Provider.Services
{
    /// <summary>
    /// The AI assistant's segment visitor, over the light model the editor hands its companion: as the provider's
    /// SegmentVisitor, it reads a segment into the flat elements, plain text and XML the AI service is sent (a tag pair
    /// &lt;TagPairID&gt;…&lt;/TagPairID&gt;, a placeholder &lt;PlaceholderID/&gt;, locked content
    /// &lt;LockedN&gt;…&lt;/LockedN&gt;) and keeps the tags under those names (TagMappings), so that a translation in
    /// the same XML is written back into a segment with the segment's own tags.
    /// </summary>
    public class LiteSegmentVisitor : LiteBcmVisitor
    {
        private const string TagPairName = "TagPair";
        private const string PlaceholderName = "Placeholder";
        private const string LockedName = "Locked";

        private readonly StringBuilder _text = new StringBuilder();
        private int _lockedIndex;

        public LiteSegmentVisitor()
        {
            Elements = new List<Element>();
            TagMappings = new List<LiteTagMapping>();
        }

        /// <summary>
        /// The segment's plain text: its text, also inside tags and locked content, without deleted revisions.
        /// </summary>
        public string Result => _text.ToString();

        public List<Element> Elements { get; private set; }

        public List<LiteTagMapping> TagMappings { get; private set; }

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
                        xml.Append(SecurityElement.Escape(text.Text));
                        break;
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

        /// <summary>
        /// Starts again: the elements, text and tags are those of <paramref name="segment"/> (none for null).
        /// </summary>
        public override void VisitSegment(Segment segment)
        {
            Elements = new List<Element>();
            TagMappings = new List<LiteTagMapping>();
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
        /// A segment of <paramref name="segment"/>'s number and state that holds the translation: its text, the tags it
        /// names with the segment's tags from <paramref name="tagMappings"/> (locked content as it was). A translation
        /// that is no XML is taken as text, without its tags.
        /// </summary>
        public Segment UpdateSegment(Segment segment, string translation, List<LiteTagMapping> tagMappings)
        {
            var updatedSegment = new Segment(segment.SegmentNumber)
            {
                Id = segment.Id,
                ConfirmationLevel = segment.ConfirmationLevel,
                IsLocked = segment.IsLocked,
                TranslationOrigin = segment.TranslationOrigin,
            };

            var document = new XmlDocument { PreserveWhitespace = true };
            try
            {
                document.LoadXml("<Translation>" + translation + "</Translation>");
            }
            catch (XmlException)
            {
                AddText(updatedSegment, Regex.Replace(translation ?? string.Empty, "<[^>]*>", string.Empty));
                return updatedSegment;
            }

            AddNodes(document.DocumentElement, updatedSegment, tagMappings ?? new List<LiteTagMapping>());
            return updatedSegment;
        }

        private static void AddNodes(XmlNode parent, MarkupDataContainer container, List<LiteTagMapping> tagMappings)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node is XmlCharacterData)
                {
                    AddText(container, node.Value);
                    continue;
                }

                if (!(node is XmlElement element))
                {
                    continue;
                }

                var markupData = tagMappings.FirstOrDefault(tagMapping => tagMapping.Id == element.Name)?.MarkupData;
                if (markupData is TagPair tagPair)
                {
                    var updatedTagPair = new TagPair(tagPair.Id, tagPair.TagPairDefinitionId) { TagNumber = tagPair.TagNumber };
                    AddNodes(element, updatedTagPair, tagMappings);
                    container.Add(updatedTagPair);
                }
                else if (markupData != null)
                {
                    container.Add(Copy(markupData));
                }
                else
                {
                    AddNodes(element, container, tagMappings);
                }
            }
        }

        /// <summary>
        /// A copy of a placeholder, or of locked content with what it holds.
        /// </summary>
        private static MarkupData Copy(MarkupData markupData)
        {
            switch (markupData)
            {
                case TextMarkup text:
                    return new TextMarkup(text.Text) { Id = text.Id };
                case PlaceholderTag placeholder:
                    return new PlaceholderTag(placeholder.Id, placeholder.PlaceholderTagDefinitionId) { TagNumber = placeholder.TagNumber };
                case TagPair tagPair:
                    return CopyChildren(tagPair, new TagPair(tagPair.Id, tagPair.TagPairDefinitionId) { TagNumber = tagPair.TagNumber });
                case LockedContentContainer locked:
                    return CopyChildren(locked, new LockedContentContainer(locked.Id));
                default:
                    return new TextMarkup(string.Empty);
            }
        }

        private static MarkupData CopyChildren(MarkupDataContainer from, MarkupDataContainer to)
        {
            foreach (var child in from.Children)
            {
                to.Add(Copy(child));
            }

            return to;
        }

        private static void AddText(MarkupDataContainer container, string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                container.Add(new TextMarkup(text));
            }
        }

        private void VisitChildren(MarkupDataContainer container)
        {
            foreach (var item in container.Children.ToList())
            {
                item.AcceptVisitor(this);
            }
        }

        public override void VisitParagraph(Paragraph paragraph)
        {
            VisitChildren(paragraph);
        }

        public override void VisitText(TextMarkup text)
        {
            _text.Append(text.Text);
            Elements.Add(new ElementText { Text = text.Text });
        }

        public override void VisitTagPair(TagPair tagPair)
        {
            var tagId = tagPair.Id;
            HasXmlTags = true;
            TagMappings.Add(new LiteTagMapping { Id = TagPairName + tagId, TagId = tagId, MarkupData = tagPair, Index = TagMappings.Count });

            Elements.Add(new ElementTagPair { TagId = tagId, Type = Element.TagType.TagOpen });
            VisitChildren(tagPair);
            Elements.Add(new ElementTagPair { TagId = tagId, Type = Element.TagType.TagClose });
        }

        public override void VisitPlaceholderTag(PlaceholderTag tag)
        {
            var tagId = tag.Id;
            HasXmlTags = true;
            TagMappings.Add(new LiteTagMapping { Id = PlaceholderName + tagId, TagId = tagId, MarkupData = tag, Index = TagMappings.Count });

            Elements.Add(new ElementPlaceholder { TagId = tagId });
        }

        public override void VisitStructure(StructureTag structureTag)
        {
        }

        public override void VisitLockedContentContainer(LockedContentContainer lockedContentContainer)
        {
            var tagId = (++_lockedIndex).ToString();
            HasLockedTags = true;
            TagMappings.Add(new LiteTagMapping { Id = LockedName + tagId, TagId = tagId, MarkupData = lockedContentContainer, Index = TagMappings.Count });

            Elements.Add(new ElementLocked { TagId = tagId, Type = Element.TagType.TagOpen });
            VisitChildren(lockedContentContainer);
            Elements.Add(new ElementLocked { TagId = tagId, Type = Element.TagType.TagClose });
        }

        public override void VisitCommentContainer(CommentContainer commentContainer)
        {
            VisitChildren(commentContainer);
        }

        public override void VisitRevisionContainer(RevisionContainer revisionContainer)
        {
            if (revisionContainer.RevisionType != CoreRevisionType.Delete && revisionContainer.RevisionType != CoreRevisionType.Deleted)
            {
                VisitChildren(revisionContainer);
            }
        }

        public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer)
        {
            VisitChildren(feedbackContainer);
        }

        public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
        {
            VisitChildren(terminologyAnnotation);
        }
    }
}
