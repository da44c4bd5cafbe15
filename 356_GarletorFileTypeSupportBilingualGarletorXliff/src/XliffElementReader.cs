/*
 * Turns the XLIFF elements that XliffElementWriter makes back into framework objects: document
 * languages and repetitions, file properties from a file's header, and a paragraph unit from each
 * trans-unit. For a trans-unit, the segment, tag and marker definitions are collected first into a
 * UnitDefinitions keyed by id. The source and target content is then walked recursively, and each
 * g, x and mrk element looks up its definition by id. Attributes the writer leaves out come back
 * as null or a stated default, except where an explicit cast requires the value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using static Garletor.FileTypeSupport.Bilingual.GarletorXliff.XliffNames;

namespace Garletor.FileTypeSupport.Bilingual.GarletorXliff
{
    /// <summary>
    /// Reads the elements <see cref="XliffElementWriter"/> makes back into bilingual content. A dependency file whose
    /// content the document holds, and which is found neither where it is now nor where it was first, is written to
    /// a temporary folder and found there.
    /// </summary>
    internal class XliffElementReader
    {
        /// <summary>
        /// Both namespaces are taken from the writer, so element names match on both sides.
        /// </summary>
        private static readonly XNamespace Xliff = XliffElementWriter.Xliff;
        private static readonly XNamespace Garletor = XliffElementWriter.Garletor;

        public XliffElementReader(IDocumentItemFactory itemFactory)
        {
            // All items and property objects come from this factory and its properties factory.
            ItemFactory = itemFactory;
        }

        private IDocumentItemFactory ItemFactory { get; }

        private IPropertiesFactory PropertiesFactory => ItemFactory.PropertiesFactory;

        public void ReadDocumentInfo(XElement docInfo, IDocumentProperties documentProperties)
        {
            // A missing or empty language attribute gives null, so the language already on the
            // properties is kept rather than cleared.
            documentProperties.SourceLanguage = ReadLanguage(docInfo, SourceLanguage) ?? documentProperties.SourceLanguage;
            documentProperties.TargetLanguage = ReadLanguage(docInfo, TargetLanguage) ?? documentProperties.TargetLanguage;
        }

        public void ReadRepetitions(XElement repetitionDefinitions, IDocumentProperties documentProperties)
        {
            // Each entry adds one pair of paragraph unit id and segment id under its definition's
            // repetition id. A definition with no entries adds nothing.
            foreach (var definition in repetitionDefinitions.Elements(Garletor + RepetitionDefinition))
            {
                foreach (var entry in definition.Elements(Garletor + Entry))
                {
                    documentProperties.Repetitions.Add(new RepetitionId((string)definition.Attribute(Id)),
                        new Pair<ParagraphUnitId, SegmentId>(new ParagraphUnitId((string)entry.Attribute("pu")), new SegmentId((string)entry.Attribute("seg"))));
                }
            }
        }

        /// <summary>
        /// The file's properties from its attributes and header.
        /// </summary>
        public IFileProperties ReadFile(XElement file)
        {
            var fileProperties = ItemFactory.CreateFileProperties();
            var conversion = fileProperties.FileConversionProperties;
            var header = file.Element(Xliff + Header);
            var fileInfo = header?.Element(Garletor + FileInfo);
            var conversionElement = fileInfo?.Element(Garletor + Conversion);
            // A missing header or file type element passes a null string to FileTypeDefinitionId.
            conversion.FileTypeDefinitionId = new FileTypeDefinitionId((string)header?.Element(Garletor + FileTypeInfo)?.Element(Garletor + FileTypeId));
            // The file element's original attribute is only a fallback. The writer fills it with
            // the original path, else the input path, else an empty string. A conversion element's
            // original-path replaces it when present. For example, with no original path and an
            // input path of a.docx, the original attribute holds a.docx and so does the result.
            conversion.OriginalFilePath = (string)file.Attribute(Original);
            conversion.SourceLanguage = ReadLanguage(file, SourceLanguage);
            conversion.TargetLanguage = ReadLanguage(file, TargetLanguage);
            if (conversionElement != null)
            {
                conversion.FileId = new FileId((string)conversionElement.Attribute("file-id"));
                conversion.InputFilePath = (string)conversionElement.Attribute("input-path");
                conversion.OriginalFilePath = (string)conversionElement.Attribute("original-path") ?? conversion.OriginalFilePath;
                // A missing created attribute leaves the default DateTime.
                conversion.CreationDate = ReadDate(conversionElement, "created") ?? default(DateTime);
                // An empty or missing encoding becomes a default Codepage, not null.
                conversion.OriginalEncoding = ReadCodepage(conversionElement, "original-encoding");
                conversion.PreferredTargetEncoding = ReadCodepage(conversionElement, "target-encoding");
                ReadProperties(conversionElement, conversion);
            }
            var sniffInfo = fileInfo?.Element(Garletor + SniffInformation);
            if (sniffInfo != null)
            {
                conversion.FileSnifferInfo = ReadSniffInfo(sniffInfo);
            }
            // A missing fileInfo or DependencyFiles element gives no dependency files instead of
            // throwing.
            foreach (var dependencyFile in fileInfo?.Element(Garletor + DependencyFiles)?.Elements(Garletor + DependencyFile) ?? Enumerable.Empty<XElement>())
            {
                conversion.DependencyFiles.Add(ReadDependencyFile(dependencyFile));
            }
            // The comments are the first child of the Comments element, which is where the writer
            // puts the parsed comment XML.
            fileProperties.Comments = ReadComments(fileInfo?.Element(Garletor + Comments)?.Elements().FirstOrDefault());
            return fileProperties;
        }

        public IParagraphUnit ReadTransUnit(XElement unit)
        {
            // The writer writes the lock attribute only when the unit is not Unlocked, so its
            // absence maps back to Unlocked.
            var lockType = ReadEnum(unit, Garletor + Lock, LockTypeFlags.Unlocked);
            var paragraphUnit = ItemFactory.CreateParagraphUnit(lockType);
            var properties = paragraphUnit.Properties;
            properties.ParagraphUnitId = new ParagraphUnitId((string)unit.Attribute(Id));
            var unitInfo = unit.Element(Garletor + UnitInfo);
            // A source count is set only when a count attribute exists. The unit defaults to
            // Words, and a count that is not an integer makes the long cast throw.
            if (unitInfo?.Attribute("count") != null)
            {
                properties.SourceCount = new SourceCount(ReadEnum(unitInfo, "count-unit", SourceCount.CountUnit.Words), (long)unitInfo.Attribute("count"));
            }
            var contexts = unitInfo?.Element(Garletor + Contexts);
            if (contexts != null)
            {
                properties.Contexts = ReadContexts(contexts);
            }
            properties.Comments = ReadComments(unitInfo?.Element(Garletor + Comments)?.Elements().FirstOrDefault());

            // Definitions are read before any content because g, x and mrk elements carry only ids
            // that point into them. Source and target share these definitions, so a segment id
            // that appears in both gets the same properties object. Duplicate segment ids keep the
            // first, as the writer does. Duplicate or missing tag and marker ids make ToDictionary
            // throw.
            var definitions = new UnitDefinitions
            {
                UnitId = properties.ParagraphUnitId.Id,
                Segments = (unit.Element(Garletor + SegmentDefinitions)?.Elements(Garletor + Segment) ?? Enumerable.Empty<XElement>())
                    .Select(ReadSegment).GroupBy(segment => segment.Id).ToDictionary(group => group.Key, group => group.First()),
                Tags = (unit.Element(Garletor + TagDefinitions)?.Elements(Garletor + XliffNames.Tag) ?? Enumerable.Empty<XElement>())
                    .ToDictionary(tag => (string)tag.Attribute(Id)),
                Markers = (unit.Element(Garletor + MarkerDefinitions)?.Elements() ?? Enumerable.Empty<XElement>())
                    .ToDictionary(marker => (string)marker.Attribute(Id))
            };
            // A missing source or target element leaves that paragraph empty.
            ReadItems(unit.Element(Xliff + Source), paragraphUnit.Source, definitions);
            ReadItems(unit.Element(Xliff + Target), paragraphUnit.Target, definitions);
            return paragraphUnit;
        }

        /// <summary>
        /// Walks the child nodes in order: text nodes become text items, and g, x and mrk elements
        /// become tag pairs, placeholders and markers. Any other node is skipped, including an
        /// element with another name together with all of its content.
        /// </summary>
        private void ReadItems(XElement parent, IAbstractMarkupDataContainer container, UnitDefinitions definitions)
        {
            if (parent == null)
            {
                return;
            }
            foreach (var node in parent.Nodes())
            {
                if (node is XText text)
                {
                    container.Add(ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(text.Value)));
                    continue;
                }
                if (!(node is XElement element))
                {
                    continue;
                }
                var id = (string)element.Attribute(Id);
                if (element.Name == Xliff + G)
                {
                    // Throws FileTypeSupportException when the g element has no id or an id not
                    // defined in the unit. A StartTag or EndTag missing from the definition leaves
                    // fresh empty properties for that side; the writer omits EndTag when the end
                    // properties are null.
                    var tag = definitions.Tag(id);
                    var tagPair = ItemFactory.CreateTagPair(
                        ReadTagProperties(tag.Element(Garletor + StartTag), PropertiesFactory.CreateStartTagProperties(null)),
                        ReadTagProperties(tag.Element(Garletor + EndTag), PropertiesFactory.CreateEndTagProperties(null)));
                    // Children are read into the pair before the pair is added, so nesting follows
                    // the element tree.
                    ReadItems(element, tagPair, definitions);
                    container.Add(tagPair);
                }
                else if (element.Name == Xliff + X)
                {
                    var tag = definitions.Tag(id);
                    container.Add(ItemFactory.CreatePlaceholderTag(
                        ReadTagProperties(tag.Element(Garletor + Placeholder), PropertiesFactory.CreatePlaceholderTagProperties(null))));
                }
                else if (element.Name == Xliff + Mrk)
                {
                    ReadMarker(element, container, definitions);
                }
            }
        }

        private void ReadMarker(XElement marker, IAbstractMarkupDataContainer container, UnitDefinitions definitions)
        {
            // Dispatches on the mtype attribute; a value matching no case drops the marker and
            // everything inside it. Segment, locked, comment, revision and other markers read
            // their children recursively, while location markers carry no content.
            var id = (string)marker.Attribute(Mid);
            switch ((string)marker.Attribute(MarkerType))
            {
                case SegmentMarker:
                    var segmentId = new SegmentId(id);
                    // A segment whose id has no definition still gets properties, holding only
                    // that id.
                    var segment = ItemFactory.CreateSegment(definitions.Segments.TryGetValue(segmentId, out var properties)
                        ? properties
                        : NewSegmentPairProperties(segmentId));
                    ReadItems(marker, segment, definitions);
                    container.Add(segment);
                    break;
                // Locked markers have no mid. Their lock type defaults to Manual, the same default
                // the writer uses when locked content has no properties.
                case LockedMarker:
                    var lockedContent = ItemFactory.CreateLockedContent(
                        PropertiesFactory.CreateLockedContentProperties(ReadEnum(marker, Garletor + Lock, LockTypeFlags.Manual)));
                    ReadItems(marker, lockedContent.Content, definitions);
                    container.Add(lockedContent);
                    break;
                case CommentMarker:
                    // Throws when the mid names no marker definition. The comment definition's
                    // first child is the comment XML.
                    var commentMarker = ItemFactory.CreateCommentMarker(ReadComments(definitions.Marker(id).Elements().FirstOrDefault()));
                    ReadItems(marker, commentMarker, definitions);
                    container.Add(commentMarker);
                    break;
                case RevisionMarker:
                    var revision = ReadRevision(definitions.Marker(id));
                    // The runtime type of the revision properties decides between a feedback item
                    // and a plain revision, so the choice ReadRevision made from the feedback
                    // attribute carries through here.
                    var revisionMarker = revision is Framework.Bilingual.FeedbackProperties
                        ? ItemFactory.CreateFeedback(revision)
                        : ItemFactory.CreateRevision(revision);
                    ReadItems(marker, revisionMarker, definitions);
                    container.Add(revisionMarker);
                    break;
                case LocationMarker:
                    var locationMarker = ItemFactory.CreateLocationMarker();
                    locationMarker.MarkerId = new LocationMarkerId(id);
                    container.Add(locationMarker);
                    break;
                case OtherMarker:
                    var otherMarker = ItemFactory.CreateOtherMarker();
                    otherMarker.Id = id;
                    otherMarker.MarkerType = (string)marker.Attribute(Garletor + MarkerTypeAttribute);
                    ReadItems(marker, otherMarker, definitions);
                    container.Add(otherMarker);
                    break;
            }
        }

        private ISegmentPairProperties NewSegmentPairProperties(SegmentId id)
        {
            var properties = ItemFactory.CreateSegmentPairProperties();
            properties.Id = id;
            return properties;
        }

        private ISegmentPairProperties ReadSegment(XElement segment)
        {
            var properties = ItemFactory.CreateSegmentPairProperties();
            properties.Id = new SegmentId((string)segment.Attribute(Id));
            // A missing or unparsable conf gives Unspecified, and a missing locked attribute gives
            // false.
            properties.ConfirmationLevel = ReadEnum(segment, "conf", ConfirmationLevel.Unspecified);
            properties.IsLocked = (bool?)segment.Attribute("locked") ?? false;
            var origin = segment.Element(Garletor + Origin);
            if (origin != null)
            {
                properties.TranslationOrigin = ReadOrigin(origin);
            }
            return properties;
        }

        /// <summary>
        /// The percent, struct-match and sid-match attributes are required, because an explicit
        /// cast of a missing attribute to int or bool throws ArgumentNullException. A
        /// PreviousOrigin child is read by recursion, so a chain of adaptations comes back nested
        /// to any depth.
        /// </summary>
        private ITranslationOrigin ReadOrigin(XElement element)
        {
            var origin = ItemFactory.CreateTranslationOrigin();
            origin.OriginType = (string)element.Attribute(MarkerTypeAttribute);
            origin.OriginSystem = (string)element.Attribute("system");
            origin.MatchPercent = (byte)(int)element.Attribute("percent");
            origin.IsStructureContextMatch = (bool)element.Attribute("struct-match");
            origin.IsSIDContextMatch = (bool)element.Attribute("sid-match");
            origin.TextContextMatchLevel = ReadEnum(element, "text-match", TextContextMatchLevel.None);
            origin.OriginalTranslationHash = (string)element.Attribute("hash");
            origin.RepetitionTableId = new RepetitionId((string)element.Attribute("repetition"));
            ReadProperties(element, origin);
            var previous = element.Element(Garletor + PreviousOrigin);
            if (previous != null)
            {
                origin.OriginBeforeAdaptation = ReadOrigin(previous);
            }
            return origin;
        }

        /// <summary>
        /// Fills the given fresh properties from the element and returns the same object; a null
        /// element returns it unchanged. can-hide, soft-break and word-stop must be present, or the
        /// bool casts throw.
        /// </summary>
        private T ReadTagProperties<T>(XElement element, T tag) where T : IAbstractTagProperties
        {
            if (element == null)
            {
                return tag;
            }
            // A missing Content element gives null tag content.
            tag.TagContent = (string)element.Element(Garletor + Content);
            tag.DisplayText = (string)element.Attribute("display");
            var tagId = (string)element.Attribute("tag-id");
            // TagId is replaced only when the attribute exists, because the writer omits it when
            // the id is null.
            if (tagId != null)
            {
                tag.TagId = new TagId(tagId);
            }
            tag.CanHide = (bool)element.Attribute("can-hide");
            tag.IsSoftBreak = (bool)element.Attribute("soft-break");
            tag.IsWordStop = (bool)element.Attribute("word-stop");
            // Start and placeholder properties take their extra fields. End tag properties have
            // none and match no case.
            switch (tag)
            {
                case IStartTagProperties start:
                    start.SegmentationHint = ReadEnum(element, "seg-hint", SegmentationHint.Undefined);
                    start.Formatting = ReadFormatting(element.Element(Garletor + Formatting));
                    break;
                case IPlaceholderTagProperties placeholder:
                    placeholder.SegmentationHint = ReadEnum(element, "seg-hint", SegmentationHint.Undefined);
                    placeholder.IsBreakableWhiteSpace = (bool?)element.Attribute("breakable-ws") ?? false;
                    placeholder.TextEquivalent = (string)element.Attribute("text-equiv");
                    break;
            }
            foreach (var subSegment in element.Elements(Garletor + SubSegment))
            {
                // offset and length are required integers, and each SubSegment becomes one
                // sub-segment in document order.
                var properties = PropertiesFactory.CreateSubSegmentProperties((int)subSegment.Attribute("offset"), (int)subSegment.Attribute("length"));
                var contexts = subSegment.Element(Garletor + Contexts);
                if (contexts != null)
                {
                    properties.Contexts = ReadContexts(contexts);
                }
                tag.AddSubSegment(properties);
            }
            ReadProperties(element, tag);
            return tag;
        }

        private IRevisionProperties ReadRevision(XElement element)
        {
            // The feedback attribute, which the writer sets to true only for feedback, chooses the
            // properties type. A missing or unparsable mtype gives Unchanged, and a missing date
            // stays null.
            var type = ReadEnum(element, MarkerTypeAttribute, RevisionType.Unchanged);
            var feedback = (bool?)element.Attribute("feedback") ?? false;
            var revision = feedback ? PropertiesFactory.CreateFeedbackProperties(type) : PropertiesFactory.CreateRevisionProperties(type);
            revision.Author = (string)element.Attribute("author");
            revision.Date = ReadDate(element, "date");
            ReadProperties(element, revision);
            // Category, severity and comment are filled only when the factory's object is the
            // concrete FeedbackProperties class, the same type test the writer and ReadMarker use.
            if (revision is Framework.Bilingual.FeedbackProperties feedbackProperties)
            {
                feedbackProperties.FeedbackCategory = (string)element.Attribute("category");
                feedbackProperties.FeedbackSeverity = (string)element.Attribute("severity");
                // With no child named Comments, ReadComments returns null and FeedbackComment
                // stays null.
                feedbackProperties.FeedbackComment = ReadComments(element.Element("Comments"))?.Comments.FirstOrDefault();
            }
            return revision;
        }

        private IContextProperties ReadContexts(XElement element)
        {
            // Each Context child becomes one context info, in order, and a Structure child, if
            // any, sets the structure info.
            var contexts = PropertiesFactory.CreateContextProperties();
            foreach (var context in element.Elements(Garletor + Context))
            {
                contexts.Contexts.Add(ReadContext(context));
            }
            var structure = element.Element(Garletor + Structure);
            if (structure != null)
            {
                contexts.StructureInfo = ReadStructure(structure);
            }
            return contexts;
        }

        private IContextInfo ReadContext(XElement element)
        {
            var context = PropertiesFactory.CreateContextInfo((string)element.Attribute(MarkerTypeAttribute));
            context.DisplayName = (string)element.Attribute("name");
            context.DisplayCode = (string)element.Attribute("code");
            // The color is eight hex digits from ToArgb, parsed back into a signed int. For
            // example, FFFF0000 parses to -65536, which FromArgb turns back into opaque red. A
            // missing attribute parses as 0, fully transparent black, and text that is not hex
            // throws FormatException.
            context.DisplayColor = Color.FromArgb(int.Parse((string)element.Attribute("color") ?? "0", NumberStyles.HexNumber, CultureInfo.InvariantCulture));
            context.Description = (string)element.Attribute("description");
            context.Purpose = ReadEnum(element, "purpose", ContextPurpose.Undefined);
            context.DefaultFormatting = ReadFormatting(element.Element(Garletor + Formatting));
            ReadProperties(element, context);
            return context;
        }

        private IStructureInfo ReadStructure(XElement element)
        {
            // The nested Structure child is this structure's parent, so recursion rebuilds the
            // whole parent chain. The factory's id is kept when the id attribute is missing.
            var context = element.Element(Garletor + Context);
            var parent = element.Element(Garletor + Structure);
            var structure = PropertiesFactory.CreateStructureInfo(context == null ? null : ReadContext(context),
                (bool?)element.Attribute("must-use-name") ?? false, parent == null ? null : ReadStructure(parent));
            structure.Id = (string)element.Attribute(Id) ?? structure.Id;
            return structure;
        }

        private SniffInfo ReadSniffInfo(XElement element)
        {
            // supported is required, and its bool cast throws when it is missing. Each detection
            // level defaults to Unknown, and a missing language gives null.
            var sniffInfo = new SniffInfo
            {
                IsSupported = (bool)element.Attribute("supported"),
                DetectedEncoding = new Pair<Codepage, DetectionLevel>(ReadCodepage(element, "encoding"), ReadEnum(element, "encoding-level", DetectionLevel.Unknown)),
                DetectedSourceLanguage = new Pair<Language, DetectionLevel>(ReadLanguage(element, SourceLanguage), ReadEnum(element, "source-level", DetectionLevel.Unknown)),
                DetectedTargetLanguage = new Pair<Language, DetectionLevel>(ReadLanguage(element, TargetLanguage), ReadEnum(element, "target-level", DetectionLevel.Unknown)),
                SuggestedTargetEncoding = ReadEnum(element, "suggested-target-encoding", default(EncodingCategory))
            };
            ReadProperties(element, sniffInfo);
            return sniffInfo;
        }

        private IDependencyFileProperties ReadDependencyFile(XElement element)
        {
            var dependencyFile = PropertiesFactory.CreateDependencyFileProperties((string)element.Attribute("current-path"));
            dependencyFile.Id = (string)element.Attribute(Id);
            dependencyFile.OriginalFilePath = (string)element.Attribute("original-path");
            dependencyFile.OriginalLastChangeDate = ReadDate(element, "changed") ?? default(DateTime);
            dependencyFile.PathRelativeToConverted = (string)element.Attribute("relative-path");
            dependencyFile.Description = (string)element.Attribute("description");
            dependencyFile.ExpectedUsage = ReadEnum(element, "usage", DependencyFileUsage.None);
            dependencyFile.PreferredLinkage = ReadEnum(element, "linkage", DependencyFileLinkOption.Embed);
            ReadProperties(element, dependencyFile);
            foreach (var zipped in element.Elements(Garletor + ZippedFile))
            {
                dependencyFile.ZippedCurrentFilePaths.Add(zipped.Value);
            }
            var content = element.Element(Garletor + InternalFile);
            // This is the same test the writer uses to decide where to read the embedded bytes
            // from. A file found at either place is left where it is, and the embedded copy goes
            // unused.
            var found = dependencyFile.FileExists
                || !string.IsNullOrEmpty(dependencyFile.OriginalFilePath) && System.IO.File.Exists(dependencyFile.OriginalFilePath);
            if (content != null && !found)
            {
                // The temporary file is named after the original path, else the current path, else
                // the id. For an original path of C:\docs\logo.png the name is logo.png, and an
                // empty name falls back to dependency.
                var name = System.IO.Path.GetFileName(dependencyFile.OriginalFilePath ?? dependencyFile.CurrentFilePath ?? dependencyFile.Id);
                var temporaryFile = new TempFileManager(string.IsNullOrEmpty(name) ? "dependency" : name);
                // The InternalFile text is Base64, and invalid text makes FromBase64String throw
                // FormatException. The current path then points at the written copy.
                System.IO.File.WriteAllBytes(temporaryFile.FilePath, Convert.FromBase64String(content.Value));
                dependencyFile.CurrentFilePath = temporaryFile.FilePath;
            }
            return dependencyFile;
        }

        private ICommentProperties ReadComments(XElement comments)
        {
            if (comments == null)
            {
                return null;
            }
            // Keeps the comment element as unformatted XML text on new comment properties. A null
            // element gives null, so callers can assign the result directly.
            var properties = PropertiesFactory.CreateCommentProperties();
            properties.Xml = comments.ToString(SaveOptions.DisableFormatting);
            return properties;
        }

        private IFormattingGroup ReadFormatting(XElement element)
        {
            if (element == null)
            {
                return null;
            }
            // A missing Formatting element gives null. Each Value child adds one formatting item
            // from its key and text.
            var formatting = PropertiesFactory.FormattingItemFactory.CreateFormatting();
            foreach (var value in element.Elements(Garletor + Value))
            {
                formatting.Add(PropertiesFactory.FormattingItemFactory.CreateFormattingItem((string)value.Attribute(Key), value.Value));
            }
            return formatting;
        }

        private static void ReadProperties(XElement element, IMetaDataContainer container)
        {
            // Copies each key and value from a Properties child into the metadata; without a
            // Properties child, nothing is added.
            foreach (var value in element.Element(Garletor + Properties)?.Elements(Garletor + Value) ?? Enumerable.Empty<XElement>())
            {
                container.SetMetaData((string)value.Attribute(Key), value.Value);
            }
        }

        private static Language ReadLanguage(XElement element, XName name)
        {
            var code = (string)element.Attribute(name);
            return string.IsNullOrEmpty(code) ? null : new Language(code);
        }

        private static Codepage ReadCodepage(XElement element, XName name)
        {
            var codepage = (string)element.Attribute(name);
            // An empty attribute is treated like a missing one.
            return string.IsNullOrEmpty(codepage) ? new Codepage() : new Codepage(codepage);
        }

        private static DateTime? ReadDate(XElement element, XName name)
        {
            var date = (string)element.Attribute(name);
            // Parses with RoundtripKind, so the round-trip format the writer uses keeps its
            // DateTimeKind. A present but unparsable value throws FormatException.
            return date == null ? null : DateTime.Parse(date, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        private static T ReadEnum<T>(XElement element, XName name, T defaultValue) where T : struct
        {
            var value = (string)element.Attribute(name);
            // A missing or unparsable value gives the default. This TryParse overload is
            // case-sensitive and also accepts numbers and the comma-separated names Enum.ToString
            // writes for flag combinations. For example, Words parses to
            // SourceCount.CountUnit.Words.
            return value != null && Enum.TryParse(value, out T parsed) ? parsed : defaultValue;
        }

        /// <summary>
        /// The definitions of one trans-unit, by id.
        /// </summary>
        private sealed class UnitDefinitions
        {
            public string UnitId { get; set; }

            /// <summary>
            /// Built from SegmentDefinitions, with duplicate ids reduced to the first.
            /// </summary>
            public Dictionary<SegmentId, ISegmentPairProperties> Segments { get; set; }

            /// <summary>
            /// Tag and marker elements are keyed by their id attribute, which the writer numbers
            /// from 1 in the order it collected them.
            /// </summary>
            public Dictionary<string, XElement> Tags { get; set; }

            public Dictionary<string, XElement> Markers { get; set; }

            public XElement Tag(string id)
            {
                // Throws FileTypeSupportException naming the unit and the missing id when the id
                // is null or unknown, instead of a KeyNotFoundException.
                if (id == null || !Tags.TryGetValue(id, out var tag))
                {
                    throw new FileTypeSupportException(string.Format(StringResources.UnknownTagDefinition, UnitId, id));
                }
                return tag;
            }

            public XElement Marker(string id)
            {
                // Same lookup and same message as Tag, applied to comment and revision
                // definitions.
                if (id == null || !Markers.TryGetValue(id, out var marker))
                {
                    throw new FileTypeSupportException(string.Format(StringResources.UnknownTagDefinition, UnitId, id));
                }
                return marker;
            }
        }
    }
}
