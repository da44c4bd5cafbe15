/*
 * Builds the XLIFF elements that XliffElementReader reads back: a file element with its header,
 * document languages, the repetitions table and one trans-unit per paragraph unit. A trans-unit's
 * source and target are written first. While they are walked, the segment properties, tag
 * properties and marker comments and revisions they use are collected into a UnitDefinitions. The
 * definition sections are appended after the content, each entry numbered by its 1-based position.
 * Inline g, x and mrk elements carry only those numbers or segment ids, so the definitions must be
 * written in the order they were collected.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using static Garletor.FileTypeSupport.Bilingual.GarletorXliff.XliffNames;

namespace Garletor.FileTypeSupport.Bilingual.GarletorXliff
{
    /// <summary>
    /// Makes the elements of a bilingual document: a file's header, and a trans-unit for each paragraph unit with its
    /// content (segments, tags, locked content and markers inline, as XLIFF has them) and, in the unit, the
    /// definitions the content refers to (the segments' properties, the tags' properties, the markers' comments and
    /// revisions).
    /// </summary>
    internal class XliffElementWriter
    {
        public static readonly XNamespace Xliff = XliffNamespace;
        public static readonly XNamespace Garletor = GarletorNamespace;
        /// <summary>
        /// xml:space preserve on content and tag content marks their whitespace as significant
        /// under the XML standard.
        /// </summary>
        private static readonly XName Preserve = XNamespace.Xml + "space";

        public XElement FileElement(IFileProperties fileProperties)
        {
            var conversion = fileProperties.FileConversionProperties;
            // DependencyFiles is written even when there are none. CommentsElement returns null
            // when there are no comments, and XElement ignores null content.
            var header = new XElement(Xliff + Header,
                new XElement(Garletor + FileInfo,
                    ConversionElement(conversion),
                    conversion.FileSnifferInfo == null ? null : SniffInfoElement(conversion.FileSnifferInfo),
                    new XElement(Garletor + DependencyFiles, conversion.DependencyFiles.Select(DependencyFileElement)),
                    CommentsElement(fileProperties.Comments)),
                new XElement(Garletor + FileTypeInfo,
                    new XElement(Garletor + FileTypeId, conversion.FileTypeDefinitionId.Id)));
            // The original attribute is always present: the original path, else the input path,
            // else an empty string. The data type is the file type id prefixed with x-.
            return new XElement(Xliff + File,
                new XAttribute(Original, conversion.OriginalFilePath ?? conversion.InputFilePath ?? string.Empty),
                LanguageAttribute(SourceLanguage, conversion.SourceLanguage),
                LanguageAttribute(TargetLanguage, conversion.TargetLanguage),
                new XAttribute(DataType, "x-" + conversion.FileTypeDefinitionId.Id),
                header);
        }

        public XElement DocumentInfoElement(IDocumentProperties documentProperties)
        {
            // Null document properties give a DocInfo element with no attributes.
            return new XElement(Garletor + DocInfo,
                LanguageAttribute(SourceLanguage, documentProperties?.SourceLanguage),
                LanguageAttribute(TargetLanguage, documentProperties?.TargetLanguage));
        }

        public XElement RepetitionsElement(IRepetitionsTable repetitions)
        {
            // Each repetition id becomes a definition with one Entry per pair of paragraph unit
            // and segment; a null table gives an empty element.
            return new XElement(Garletor + RepetitionDefinitions,
                repetitions?.RepetitionIds.Select(id => new XElement(Garletor + RepetitionDefinition,
                    new XAttribute(Id, id.Id),
                    repetitions.GetRepetitions(id).Select(entry => new XElement(Garletor + Entry,
                        new XAttribute("pu", entry.First.Id), new XAttribute("seg", entry.Second.Id))))));
        }

        public XElement TransUnitElement(IParagraphUnit paragraphUnit)
        {
            var properties = paragraphUnit.Properties;
            var definitions = new UnitDefinitions();
            var unit = new XElement(Xliff + TransUnit, new XAttribute(Id, properties.ParagraphUnitId.Id));
            if (paragraphUnit.IsStructure)
            {
                // Structure units are marked translate=no.
                unit.Add(new XAttribute(Translate, "no"));
            }
            if (properties.LockType != LockTypeFlags.Unlocked)
            {
                // The lock attribute is left out for Unlocked units, and the reader treats its
                // absence as Unlocked.
                unit.Add(new XAttribute(Garletor + Lock, properties.LockType));
            }
            // Content is written before the definitions because writing it is what fills
            // definitions.
            unit.Add(ContentElement(Source, paragraphUnit.Source, definitions));
            // A null or empty target is omitted, and the reader then leaves the target empty.
            if (paragraphUnit.Target != null && paragraphUnit.Target.Count > 0)
            {
                unit.Add(ContentElement(Target, paragraphUnit.Target, definitions));
            }
            // Any count unit other than Characters is written as Words.
            var unitInfo = new XElement(Garletor + UnitInfo,
                properties.SourceCount == null ? null : new XAttribute("count", properties.SourceCount.Value.ToString(CultureInfo.InvariantCulture)),
                properties.SourceCount == null ? null : new XAttribute("count-unit", properties.SourceCount.Unit == SourceCount.CountUnit.Characters ? "Characters" : "Words"),
                properties.Contexts == null ? null : ContextsElement(properties.Contexts),
                CommentsElement(properties.Comments));
            // Empty unit info and empty definition sections are dropped. Tag and marker ids are
            // the 1-based list positions, matching the ids AddTag and AddMarker returned for the
            // inline elements.
            unit.Add(NullWhenEmpty(unitInfo),
                NullWhenEmpty(new XElement(Garletor + SegmentDefinitions, definitions.Segments.Select(SegmentElement))),
                NullWhenEmpty(new XElement(Garletor + TagDefinitions, definitions.Tags.Select((tag, index) => TagElement(index + 1, tag)))),
                NullWhenEmpty(new XElement(Garletor + MarkerDefinitions, definitions.Markers.Select((marker, index) => MarkerElement(index + 1, marker)))));
            return unit;
        }

        /// <summary>
        /// An element with neither attributes nor child elements is replaced by null, which Add
        /// ignores.
        /// </summary>
        private static XElement NullWhenEmpty(XElement element) => element.HasElements || element.HasAttributes ? element : null;

        private XElement ContentElement(string name, IParagraph paragraph, UnitDefinitions definitions)
        {
            var element = new XElement(Xliff + name, new XAttribute(Preserve, "preserve"));
            AddItems(element, paragraph, definitions);
            return element;
        }

        private void AddItems(XElement parent, IEnumerable<IAbstractMarkupData> items, UnitDefinitions definitions)
        {
            // A recursive walk that mirrors the reader: text becomes text nodes, segments and
            // markers become mrk elements, tag pairs become g and placeholders become x. Items
            // matching no case are not written.
            foreach (var item in items)
            {
                switch (item)
                {
                    case IText text:
                        parent.Add(new XText(text.Properties?.Text ?? string.Empty));
                        break;
                    case ISegment segment:
                        // Segment properties are recorded only for the first occurrence of an id,
                        // so a segment in both source and target gets one definition.
                        definitions.AddSegment(segment.Properties);
                        parent.Add(Marker(SegmentMarker, segment.Properties.Id.Id, segment, definitions));
                        break;
                    case ITagPair tagPair:
                        // Identical start and end properties reuse one tag definition id, and the
                        // pair's content is written inside the g element.
                        var pair = new XElement(Xliff + G, new XAttribute(Id, definitions.AddTag(tagPair.StartTagProperties, tagPair.EndTagProperties)));
                        AddItems(pair, tagPair, definitions);
                        parent.Add(pair);
                        break;
                    case IPlaceholderTag placeholder:
                        // A placeholder is stored with a null end tag.
                        parent.Add(new XElement(Xliff + X, new XAttribute(Id, definitions.AddTag(placeholder.Properties, null))));
                        break;
                    case ILockedContent lockedContent:
                        // Locked content gets no mid, and its lock type falls back to Manual when
                        // the properties are null.
                        var locked = Marker(LockedMarker, null, lockedContent.Content, definitions);
                        locked.Add(new XAttribute(Garletor + Lock, lockedContent.Properties?.LockType ?? LockTypeFlags.Manual));
                        parent.Add(locked);
                        break;
                    case ICommentMarker commentMarker:
                        // Comment and revision markers get a new definition number on every
                        // occurrence; unlike tags, they are not deduplicated.
                        parent.Add(Marker(CommentMarker, definitions.AddMarker(commentMarker.Comments), commentMarker, definitions));
                        break;
                    case IRevisionMarker revisionMarker:
                        parent.Add(Marker(RevisionMarker, definitions.AddMarker(revisionMarker.Properties), revisionMarker, definitions));
                        break;
                    case ILocationMarker locationMarker:
                        // Location markers are written with their id only and no content.
                        parent.Add(Marker(LocationMarker, locationMarker.MarkerId?.Id, Enumerable.Empty<IAbstractMarkupData>(), definitions));
                        break;
                    case IOtherMarker otherMarker:
                        var other = Marker(OtherMarker, otherMarker.Id, otherMarker, definitions);
                        // A null marker type is written as an empty string, so the attribute is
                        // always there.
                        other.Add(new XAttribute(Garletor + MarkerTypeAttribute, otherMarker.MarkerType ?? string.Empty));
                        parent.Add(other);
                        break;
                }
            }
        }

        private XElement Marker(string markerType, string id, IEnumerable<IAbstractMarkupData> content, UnitDefinitions definitions)
        {
            // The mid attribute is omitted when the id is null.
            var marker = new XElement(Xliff + Mrk, new XAttribute(MarkerType, markerType), id == null ? null : new XAttribute(Mid, id));
            AddItems(marker, content, definitions);
            return marker;
        }

        private XElement ConversionElement(IPersistentFileConversionProperties conversion)
        {
            // Dates use the round-trip o format, which the reader parses back with RoundtripKind.
            // file-id is always written, empty when the id is null.
            return new XElement(Garletor + Conversion,
                new XAttribute("file-id", conversion.FileId.Id ?? string.Empty),
                Attribute("input-path", conversion.InputFilePath),
                Attribute("original-path", conversion.OriginalFilePath),
                new XAttribute("created", conversion.CreationDate.ToString("o", CultureInfo.InvariantCulture)),
                Attribute("original-encoding", conversion.OriginalEncoding?.Name),
                Attribute("target-encoding", conversion.PreferredTargetEncoding?.Name),
                LanguageAttribute(SourceLanguage, conversion.SourceLanguage),
                LanguageAttribute(TargetLanguage, conversion.TargetLanguage),
                PropertiesElement(conversion));
        }

        private XElement SniffInfoElement(SniffInfo sniffInfo)
        {
            // Detection levels default to Unknown when a detected pair is null.
            return new XElement(Garletor + SniffInformation,
                new XAttribute("supported", sniffInfo.IsSupported),
                Attribute("encoding", sniffInfo.DetectedEncoding?.First?.Name),
                new XAttribute("encoding-level", sniffInfo.DetectedEncoding?.Second ?? DetectionLevel.Unknown),
                LanguageAttribute(SourceLanguage, sniffInfo.DetectedSourceLanguage?.First),
                new XAttribute("source-level", sniffInfo.DetectedSourceLanguage?.Second ?? DetectionLevel.Unknown),
                LanguageAttribute(TargetLanguage, sniffInfo.DetectedTargetLanguage?.First),
                new XAttribute("target-level", sniffInfo.DetectedTargetLanguage?.Second ?? DetectionLevel.Unknown),
                new XAttribute("suggested-target-encoding", sniffInfo.SuggestedTargetEncoding),
                PropertiesElement(sniffInfo));
        }

        /// <summary>
        /// The dependency file with its content, where it is found (where it is now, else where it was first).
        /// </summary>
        private XElement DependencyFileElement(IDependencyFileProperties dependencyFile)
        {
            // The embedded bytes come from the current path when FileExists holds, else from the
            // original path if that file exists; otherwise no InternalFile is written. The whole
            // file is read into memory and stored as Base64 text, and the reader repeats this same
            // test before writing the bytes out.
            var path = dependencyFile.FileExists ? dependencyFile.CurrentFilePath
                : !string.IsNullOrEmpty(dependencyFile.OriginalFilePath) && System.IO.File.Exists(dependencyFile.OriginalFilePath) ? dependencyFile.OriginalFilePath
                : null;
            return new XElement(Garletor + DependencyFile,
                Attribute(Id, dependencyFile.Id),
                Attribute("current-path", dependencyFile.CurrentFilePath),
                Attribute("original-path", dependencyFile.OriginalFilePath),
                new XAttribute("changed", dependencyFile.OriginalLastChangeDate.ToString("o", CultureInfo.InvariantCulture)),
                Attribute("relative-path", dependencyFile.PathRelativeToConverted),
                Attribute("description", dependencyFile.Description),
                new XAttribute("usage", dependencyFile.ExpectedUsage),
                new XAttribute("linkage", dependencyFile.PreferredLinkage),
                PropertiesElement(dependencyFile),
                dependencyFile.ZippedCurrentFilePaths.Select(zipped => new XElement(Garletor + ZippedFile, zipped)),
                path == null ? null : new XElement(Garletor + InternalFile, new XAttribute("form", "base64"),
                    Convert.ToBase64String(System.IO.File.ReadAllBytes(path))));
        }

        private XElement CommentsElement(ICommentProperties comments)
        {
            // Null or empty comment properties are omitted. Otherwise their Xml is parsed and
            // placed as the only child, which the reader takes as the first child.
            return comments == null || comments.Count == 0 ? null : new XElement(Garletor + Comments, XElement.Parse(comments.Xml));
        }

        private XElement ContextsElement(IContextProperties contexts)
        {
            return new XElement(Garletor + Contexts,
                contexts.Contexts.Select(ContextElement),
                contexts.StructureInfo == null ? null : StructureElement(contexts.StructureInfo));
        }

        private XElement ContextElement(IContextInfo context)
        {
            // The color is ToArgb as eight uppercase hex digits, for example FFFF0000 for opaque
            // red, which the reader's hex parse turns back into the same ARGB value.
            return new XElement(Garletor + Context,
                Attribute(MarkerTypeAttribute, context.ContextType),
                Attribute("name", context.DisplayName),
                Attribute("code", context.DisplayCode),
                new XAttribute("color", context.DisplayColor.ToArgb().ToString("X8", CultureInfo.InvariantCulture)),
                Attribute("description", context.Description),
                new XAttribute("purpose", context.Purpose),
                FormattingElement(context.DefaultFormatting),
                PropertiesElement(context));
        }

        private XElement StructureElement(IStructureInfo structure)
        {
            // Each parent structure is nested inside its child's element, so recursion writes the
            // chain and stops where ParentStructure is null.
            return new XElement(Garletor + Structure,
                Attribute(Id, structure.Id),
                new XAttribute("must-use-name", structure.MustUseDisplayName),
                structure.ContextInfo == null ? null : ContextElement(structure.ContextInfo),
                structure.ParentStructure == null ? null : StructureElement(structure.ParentStructure));
        }

        private XElement SegmentElement(ISegmentPairProperties segment)
        {
            // Enums and bools are written in their text form, which the reader parses back with
            // Enum.TryParse and bool casts.
            return new XElement(Garletor + Segment,
                new XAttribute(Id, segment.Id.Id),
                new XAttribute("conf", segment.ConfirmationLevel),
                new XAttribute("locked", segment.IsLocked),
                segment.TranslationOrigin == null ? null : OriginElement(Origin, segment.TranslationOrigin));
        }

        private XElement OriginElement(string name, ITranslationOrigin origin)
        {
            // Writes one origin under the given element name. The origin before adaptation is
            // nested as PreviousOrigin, repeating down the chain.
            return new XElement(Garletor + name,
                Attribute(MarkerTypeAttribute, origin.OriginType),
                Attribute("system", origin.OriginSystem),
                new XAttribute("percent", origin.MatchPercent),
                new XAttribute("struct-match", origin.IsStructureContextMatch),
                new XAttribute("sid-match", origin.IsSIDContextMatch),
                new XAttribute("text-match", origin.TextContextMatchLevel),
                Attribute("hash", origin.OriginalTranslationHash),
                Attribute("repetition", origin.RepetitionTableId.Id),
                PropertiesElement(origin),
                origin.OriginBeforeAdaptation == null ? null : OriginElement(PreviousOrigin, origin.OriginBeforeAdaptation));
        }

        private XElement TagElement(int id, KeyValuePair<IAbstractTagProperties, IEndTagProperties> tag)
        {
            // Start tag properties give StartTag and EndTag children, and EndTag is dropped when
            // the end properties are null. Any other properties give a Placeholder child.
            var element = new XElement(Garletor + XliffNames.Tag, new XAttribute(Id, id));
            if (tag.Key is IStartTagProperties start)
            {
                element.Add(TagPropertiesElement(StartTag, start), TagPropertiesElement(EndTag, tag.Value));
            }
            else
            {
                element.Add(TagPropertiesElement(Placeholder, tag.Key));
            }
            return element;
        }

        private XElement TagPropertiesElement(string name, IAbstractTagProperties tag)
        {
            // Returns null for null properties, so missing end properties leave no EndTag element.
            if (tag == null)
            {
                return null;
            }
            // tag-id is omitted when the id is null. The content goes in its own element with
            // xml:space preserve, left empty when the content is null, so it reads back as an
            // empty string.
            var element = new XElement(Garletor + name,
                Attribute("tag-id", tag.TagId.Id),
                Attribute("display", tag.DisplayText),
                new XAttribute("can-hide", tag.CanHide),
                new XAttribute("soft-break", tag.IsSoftBreak),
                new XAttribute("word-stop", tag.IsWordStop),
                new XElement(Garletor + Content, new XAttribute(Preserve, "preserve"), tag.TagContent ?? string.Empty));
            // Only start and placeholder properties add extra attributes; end tags add none.
            switch (tag)
            {
                case IStartTagProperties start:
                    element.Add(new XAttribute("seg-hint", start.SegmentationHint), FormattingElement(start.Formatting));
                    break;
                case IPlaceholderTagProperties placeholder:
                    element.Add(new XAttribute("seg-hint", placeholder.SegmentationHint),
                        new XAttribute("breakable-ws", placeholder.IsBreakableWhiteSpace),
                        Attribute("text-equiv", placeholder.TextEquivalent));
                    break;
            }
            // Each localizable sub-segment is written in order with its offset, length and
            // contexts.
            element.Add(tag.LocalizableContent.Select(subSegment => new XElement(Garletor + SubSegment,
                    new XAttribute("offset", subSegment.StartOffset),
                    new XAttribute("length", subSegment.Length),
                    subSegment.Contexts == null ? null : ContextsElement(subSegment.Contexts))),
                PropertiesElement(tag));
            return element;
        }

        private XElement MarkerElement(int id, object marker)
        {
            // AddItems adds only comment properties and revision properties to Markers, so
            // anything that is not a comment is cast to revision properties. The id is the same
            // 1-based position AddMarker returned.
            if (marker is ICommentProperties comments)
            {
                return new XElement(Garletor + CommentDefinition, new XAttribute(Id, id), XElement.Parse(comments.Xml));
            }
            var revision = (IRevisionProperties)marker;
            var element = new XElement(Garletor + RevisionDefinition,
                new XAttribute(Id, id),
                new XAttribute(MarkerTypeAttribute, revision.RevisionType),
                Attribute("author", revision.Author),
                revision.Date == null ? null : new XAttribute("date", revision.Date.Value.ToString("o", CultureInfo.InvariantCulture)),
                PropertiesElement(revision));
            if (revision is Framework.Bilingual.FeedbackProperties feedback)
            {
                // feedback=true tells the reader to create feedback properties instead of revision
                // properties.
                element.Add(new XAttribute("feedback", true),
                    Attribute("category", feedback.FeedbackCategory),
                    Attribute("severity", feedback.FeedbackSeverity));
                if (feedback.FeedbackComment != null)
                {
                    // The single feedback comment is wrapped in a new comment collection so that
                    // its XML can be produced.
                    var comment = new Framework.Native.CommentProperties();
                    comment.Add(feedback.FeedbackComment);
                    element.Add(XElement.Parse(comment.Xml));
                }
            }
            return element;
        }

        private XElement FormattingElement(IFormattingGroup formatting)
        {
            // Null formatting is omitted, and a null item value is written as an empty string.
            return formatting == null ? null : new XElement(Garletor + Formatting,
                formatting.Values.Select(item => new XElement(Garletor + Value, new XAttribute(Key, item.FormattingName), item.StringValue ?? string.Empty)));
        }

        private XElement PropertiesElement(IMetaDataContainer container)
        {
            // Omitted when the container is null or has no metadata. Null values become empty
            // strings, so they read back as empty rather than null.
            return container == null || !container.HasMetaData ? null : new XElement(Garletor + Properties,
                container.MetaData.Select(pair => new XElement(Garletor + Value, new XAttribute(Key, pair.Key), pair.Value ?? string.Empty)));
        }

        /// <summary>
        /// A null value gives no attribute, which the reader's string cast turns back into null; an
        /// empty string is kept as an attribute.
        /// </summary>
        private static XAttribute Attribute(XName name, string value) => value == null ? null : new XAttribute(name, value);

        private static XAttribute LanguageAttribute(string name, Language language)
        {
            // Null or invalid languages are left out and read back as null.
            return language == null || !language.IsValid ? null : new XAttribute(name, language.IsoAbbreviation);
        }

        /// <summary>
        /// What the content of one trans-unit refers to: the segments' properties by id (first come), the distinct
        /// tags (start or placeholder properties with end properties) and the markers' comments and revisions.
        /// </summary>
        private sealed class UnitDefinitions
        {
            /// <summary>
            /// Finds repeated segment ids by key, while Segments keeps the first-come order.
            /// </summary>
            private readonly Dictionary<SegmentId, ISegmentPairProperties> _segmentsById = new Dictionary<SegmentId, ISegmentPairProperties>();

            public List<ISegmentPairProperties> Segments { get; } = new List<ISegmentPairProperties>();

            public List<KeyValuePair<IAbstractTagProperties, IEndTagProperties>> Tags { get; } = new List<KeyValuePair<IAbstractTagProperties, IEndTagProperties>>();

            public List<object> Markers { get; } = new List<object>();

            public void AddSegment(ISegmentPairProperties properties)
            {
                if (!_segmentsById.ContainsKey(properties.Id))
                {
                    _segmentsById.Add(properties.Id, properties);
                    Segments.Add(properties);
                }
            }

            public string AddTag(IAbstractTagProperties tag, IEndTagProperties endTag)
            {
                // Looks for a pair whose start and end properties are both Equals to these and
                // returns its 1-based position as the id. For example, the first tag seen gets 1,
                // a different second tag gets 2, and repeating the first returns 1 again. The
                // search is linear in the number of distinct tags.
                var index = Tags.FindIndex(known => Equals(known.Key, tag) && Equals(known.Value, endTag));
                if (index < 0)
                {
                    Tags.Add(new KeyValuePair<IAbstractTagProperties, IEndTagProperties>(tag, endTag));
                    index = Tags.Count - 1;
                }
                return (index + 1).ToString(CultureInfo.InvariantCulture);
            }

            public string AddMarker(object marker)
            {
                // Always appends and returns the new count, so the Nth marker gets id N.
                Markers.Add(marker);
                return Markers.Count.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
