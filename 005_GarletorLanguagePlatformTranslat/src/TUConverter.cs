using System.Collections.Generic;
using System.Globalization;
using Garletor.Core.Globalization;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryTools
{
    /// <summary>
    /// Turns the segments of the bilingual document model into the segments and translation units of the language
    /// platform. Text is kept; a tag pair becomes a start and an end tag sharing an anchor, a placeholder a standalone
    /// tag (a text placeholder where it has a text equivalent) and locked content a locked content tag holding its
    /// text. The tags of a source and its target with the same tag id share an alignment anchor. Tracked changes are
    /// taken as accepted (inserted text kept, deleted text left out) or as rejected; where they are included, the
    /// content of each revision is kept between tags whose ids name it (<c>&lt;N|Insert|&gt;</c> … <c>&lt;/N&gt;</c>).
    /// </summary>
    public static class TUConverter
    {
        public static Segment BuildLinguaSegment(CultureInfo culture, ISegment segment, bool includeTrackChanges)
        {
            return BuildLinguaSegment(culture, segment, false, false, includeTrackChanges);
        }

        /// <param name="stripTags">Text only: no tags.</param>
        /// <param name="excludeTagsInLockedContentText">The text of locked content without the content of its tags.</param>
        /// <param name="includeTrackChanges">Both the inserted and the deleted content of revisions, marked by tags.</param>
        public static Segment BuildLinguaSegment(CultureInfo culture, ISegment segment, bool stripTags, bool excludeTagsInLockedContentText, bool includeTrackChanges)
        {
            return new Builder(stripTags, excludeTagsInLockedContentText, true, includeTrackChanges, new Dictionary<string, int>()).Build(culture, segment);
        }

        /// <param name="culture">The segment's language, by its code or name.</param>
        public static Segment BuildLinguaSegment(CultureCode culture, ISegment segment, bool stripTags, bool excludeTagsInLockedContentText, bool includeTrackChanges)
        {
            return BuildLinguaSegment((CultureInfo)culture, segment, stripTags, excludeTagsInLockedContentText, includeTrackChanges);
        }

        public static TranslationUnit BuildLinguaTranslationUnit(LanguagePair languageDirection, ISegmentPair segmentPair, IParagraphUnitProperties paragraphProperties,
            bool stripTags, bool excludeTagsInLockedContentText, bool acceptTrackChanges)
        {
            return BuildLinguaTranslationUnit(languageDirection, null, null, segmentPair, paragraphProperties, stripTags, excludeTagsInLockedContentText, acceptTrackChanges);
        }

        /// <summary>
        /// The translation unit of the segment pair (as below), built as the settings say.
        /// </summary>
        public static TranslationUnit BuildLinguaTranslationUnit(LanguagePair languageDirection, ISegmentPair segmentPair, IParagraphUnitProperties paragraphProperties,
            LinguaTuBuilderSettings settings)
        {
            var unit = BuildLinguaTranslationUnit(languageDirection, null, null, segmentPair, paragraphProperties, settings.StripTags,
                settings.ExcludeTagsInLockedContentText, settings.AcceptTrackChanges, out _, settings.IncludeTrackChanges && !settings.AcceptTrackChanges);
            if (!settings.AlignTags)
            {
                foreach (var tag in unit.SourceSegment.Elements.Concat(unit.TargetSegment.Elements).OfType<Tag>())
                {
                    tag.AlignmentAnchor = 0;
                }
            }
            return unit;
        }

        /// <summary>
        /// A translation unit of the segment pair: its source and target, the origin and confirmation level of its
        /// translation and the structure contexts of its paragraph unit. The document and file properties are not
        /// kept in the unit.
        /// </summary>
        /// <param name="acceptTrackChanges">The source's tracked changes taken as accepted; else as rejected. The target
        /// is its translation as it reads with its tracked changes accepted.</param>
        public static TranslationUnit BuildLinguaTranslationUnit(LanguagePair languageDirection, IDocumentProperties documentProperties, IFileProperties fileProperties,
            ISegmentPair segmentPair, IParagraphUnitProperties paragraphProperties, bool stripTags, bool excludeTagsInLockedContentText, bool acceptTrackChanges)
        {
            return BuildLinguaTranslationUnit(languageDirection, documentProperties, fileProperties, segmentPair, paragraphProperties, stripTags,
                excludeTagsInLockedContentText, acceptTrackChanges, out _);
        }

        /// <summary>
        /// The translation unit of the segment pair (as above), telling whether its source holds tracked changes (an
        /// insertion or a deletion).
        /// </summary>
        /// <param name="acceptTrackChanges">The source's tracked changes taken as accepted; else as rejected. The target
        /// is its translation as it reads with its tracked changes accepted.</param>
        /// <param name="includeTrackChanges">Both the inserted and the deleted content of revisions, marked by tags, in
        /// place of accepting or rejecting them.</param>
        public static TranslationUnit BuildLinguaTranslationUnit(LanguagePair languageDirection, IDocumentProperties documentProperties, IFileProperties fileProperties,
            ISegmentPair segmentPair, IParagraphUnitProperties paragraphProperties, bool stripTags, bool excludeTagsInLockedContentText, bool acceptTrackChanges,
            out bool hasSourceTrackChanges, bool includeTrackChanges = false)
        {
            var alignmentAnchors = new Dictionary<string, int>();
            var sourceBuilder = new Builder(stripTags, excludeTagsInLockedContentText, acceptTrackChanges, includeTrackChanges, alignmentAnchors);
            var unit = new TranslationUnit(
                sourceBuilder.Build(languageDirection.SourceCulture, segmentPair.Source),
                new Builder(stripTags, excludeTagsInLockedContentText, true, includeTrackChanges, alignmentAnchors).Build(languageDirection.TargetCulture, segmentPair.Target));
            hasSourceTrackChanges = sourceBuilder.HasTrackChanges;
            // An alignment anchor links a source tag to the target's tag of its id: a tag the other side lacks has none.
            var sourceTags = unit.SourceSegment.Elements.OfType<Tag>().ToList();
            var targetTags = unit.TargetSegment.Elements.OfType<Tag>().ToList();
            var shared = new HashSet<int>(sourceTags.Select(tag => tag.AlignmentAnchor));
            shared.IntersectWith(targetTags.Select(tag => tag.AlignmentAnchor));
            foreach (var tag in sourceTags.Concat(targetTags).Where(tag => !shared.Contains(tag.AlignmentAnchor)))
            {
                tag.AlignmentAnchor = 0;
            }
            ISegmentPairProperties properties = segmentPair.Properties;
            if (properties != null)
            {
                unit.ConfirmationLevel = properties.ConfirmationLevel;
                if (properties.TranslationOrigin != null)
                {
                    unit.Origin = GetOrigin(properties.TranslationOrigin.OriginType);
                    unit.OriginSystem = properties.TranslationOrigin.OriginSystem;
                }
            }
            if (paragraphProperties != null && paragraphProperties.Contexts != null)
            {
                unit.StructureContexts = paragraphProperties.Contexts.Contexts
                    .Where(context => context.Purpose != ContextPurpose.Information && !string.IsNullOrEmpty(context.ContextType))
                    .Select(context => context.ContextType).ToArray();
            }
            return unit;
        }

        /// <summary>
        /// The origin of a translation unit for the origin type of a translation; a translation made by hand has
        /// none of its own.
        /// </summary>
        private static TranslationUnitOrigin GetOrigin(string originType)
        {
            switch (originType)
            {
                case "tm":
                    return TranslationUnitOrigin.TM;
                case "mt":
                    return TranslationUnitOrigin.MachineTranslation;
                case "nmt":
                    return TranslationUnitOrigin.Nmt;
                case "amt":
                    return TranslationUnitOrigin.AdaptiveMachineTranslation;
                case "auto-aligned":
                    return TranslationUnitOrigin.Alignment;
                default:
                    return TranslationUnitOrigin.Unknown;
            }
        }

        private sealed class Builder
        {
            private readonly bool _stripTags;
            private readonly bool _excludeTagsInLockedContentText;
            private readonly bool _acceptTrackChanges;
            private readonly bool _includeTrackChanges;
            private readonly Dictionary<string, int> _alignmentAnchors;
            private Segment _segment;
            private int _anchor;

            public Builder(bool stripTags, bool excludeTagsInLockedContentText, bool acceptTrackChanges, bool includeTrackChanges, Dictionary<string, int> alignmentAnchors)
            {
                _stripTags = stripTags;
                _excludeTagsInLockedContentText = excludeTagsInLockedContentText;
                _acceptTrackChanges = acceptTrackChanges;
                _includeTrackChanges = includeTrackChanges;
                _alignmentAnchors = alignmentAnchors;
            }

            /// <summary>
            /// Whether the segment last built holds a tracked insertion or deletion.
            /// </summary>
            public bool HasTrackChanges { get; private set; }

            public Segment Build(CultureInfo culture, ISegment segment)
            {
                HasTrackChanges = false;
                _segment = new Segment(culture);
                _anchor = 0;
                if (segment != null)
                {
                    Add(segment);
                }
                return _segment;
            }

            private void Add(IEnumerable<IAbstractMarkupData> items)
            {
                foreach (IAbstractMarkupData item in items)
                {
                    switch (item)
                    {
                        case IText text:
                            _segment.Add(text.Properties.Text);
                            break;
                        case ITagPair tagPair:
                            if (_stripTags)
                            {
                                Add(tagPair);
                                break;
                            }
                            int pairAnchor = ++_anchor;
                            int alignmentAnchor = AlignmentAnchor(tagPair.StartTagProperties.TagId.Id);
                            _segment.Add(new Tag(TagType.Start, tagPair.StartTagProperties.TagId.Id, pairAnchor, alignmentAnchor, null, tagPair.StartTagProperties.CanHide));
                            Add(tagPair);
                            _segment.Add(new Tag(TagType.End, tagPair.StartTagProperties.TagId.Id, pairAnchor, alignmentAnchor, null, tagPair.StartTagProperties.CanHide));
                            break;
                        case IPlaceholderTag placeholder:
                            if (!_stripTags)
                            {
                                var properties = placeholder.Properties;
                                _segment.Add(new Tag(properties.HasTextEquivalent ? TagType.TextPlaceholder : TagType.Standalone, properties.TagId.Id,
                                    ++_anchor, AlignmentAnchor(properties.TagId.Id), properties.TextEquivalent, properties.CanHide));
                            }
                            break;
                        case ILockedContent lockedContent:
                            if (!_stripTags)
                            {
                                _segment.Add(new Tag(TagType.LockedContent, null, ++_anchor, 0, LockedText(lockedContent.Content)));
                            }
                            break;
                        case IRevisionMarker revision:
                            AddRevision(revision);
                            break;
                        case IAbstractMarkupDataContainer container:
                            Add(container);
                            break;
                    }
                }
            }

            private void AddRevision(IRevisionMarker revision)
            {
                RevisionType type = revision.Properties.RevisionType;
                HasTrackChanges |= type == RevisionType.Insert || type == RevisionType.Delete;
                if (_includeTrackChanges && (type == RevisionType.Insert || type == RevisionType.Delete))
                {
                    int anchor = ++_anchor;
                    string number = anchor.ToString(CultureInfo.InvariantCulture);
                    _segment.Add(new Tag(TagType.Start, "<" + number + "|" + type + "|>", anchor));
                    Add(revision);
                    _segment.Add(new Tag(TagType.End, "</" + number + ">", anchor));
                    return;
                }
                if (type == RevisionType.Unchanged || type == (_acceptTrackChanges ? RevisionType.Insert : RevisionType.Delete))
                {
                    Add(revision);
                }
            }

            private int AlignmentAnchor(string tagId)
            {
                if (string.IsNullOrEmpty(tagId))
                {
                    return 0;
                }
                int alignmentAnchor;
                if (!_alignmentAnchors.TryGetValue(tagId, out alignmentAnchor))
                {
                    alignmentAnchor = _alignmentAnchors.Count + 1;
                    _alignmentAnchors[tagId] = alignmentAnchor;
                }
                return alignmentAnchor;
            }

            private string LockedText(IEnumerable<IAbstractMarkupData> items)
            {
                var text = new StringBuilder();
                AppendText(text, items);
                return text.ToString();
            }

            private void AppendText(StringBuilder text, IEnumerable<IAbstractMarkupData> items)
            {
                foreach (IAbstractMarkupData item in items)
                {
                    switch (item)
                    {
                        case IText textItem:
                            text.Append(textItem.Properties.Text);
                            break;
                        case ITagPair tagPair:
                            if (!_excludeTagsInLockedContentText)
                            {
                                text.Append(tagPair.StartTagProperties.TagContent);
                            }
                            AppendText(text, tagPair);
                            if (!_excludeTagsInLockedContentText && tagPair.EndTagProperties != null)
                            {
                                text.Append(tagPair.EndTagProperties.TagContent);
                            }
                            break;
                        case IPlaceholderTag placeholder:
                            if (!_excludeTagsInLockedContentText)
                            {
                                text.Append(placeholder.Properties.TagContent);
                            }
                            break;
                        case IAbstractMarkupDataContainer container:
                            AppendText(text, container);
                            break;
                    }
                }
            }
        }
    }
}
