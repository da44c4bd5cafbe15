/*
 * Turns a WorldServer XLIFF file into bilingual paragraph units in two phases. SetFileProperties
 * loads the whole file, requires exactly one file element, and reads the languages and the
 * header's server properties. It also registers the input file as a dependency for generation and
 * then initialises Output. ParseNext walks the body in a single call: it gathers markup segments
 * and trans-units, groups consecutive units into paragraph units, and emits them in document
 * order. SetFileProperties must run first, because ParseNext relies on _document and on the
 * _lockType that it sets, and EndOfInput closes the output.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Bilingual.WsXliff
{
    /// <summary>
    /// Reads the workflow server's XLIFF: each trans-unit becomes a segment pair (its target the translation, its
    /// status the confirmation level, its translation type and score the origin, its lock status a locked segment), and
    /// trans-units that <see cref="TransUnit.isInSameParagraph"/> joins make one paragraph unit. The server's markup
    /// segments between units become structure paragraph units, ph elements placeholders and notes comments. A unit with
    /// a maximum length carries it in the metadata of its context, for the verifier. The file's server properties (lock
    /// type, split and merge, comments on locked segments, word count, asset paths) go to the file's metadata.
    /// </summary>
    internal class WsXliffParser : AbstractBilingualParser, INativeContentCycleAware
    {
        /// <summary>
        /// Every element lookup is qualified with one of these two namespaces, so elements written
        /// without them are not found.
        /// </summary>
        private static readonly XNamespace Xliff = XliffConstants.URN_XLIFF;
        private static readonly XNamespace Ws = XliffConstants.URN_WS;

        private IFileProperties _fileProperties;
        private XDocument _document;
        /// <summary>
        /// Holds "none" until ReadServerProperties replaces it from the header; ParseNext then
        /// passes it to the grouping test.
        /// </summary>
        private string _lockType = XliffConstants.VALUE_STEPLOCK_NONE;

        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            var conversionProperties = properties.FileConversionProperties;
            // Whitespace is preserved so that the text nodes between inline ph elements keep their
            // spaces.
            _document = XDocument.Load(conversionProperties.InputFilePath, LoadOptions.PreserveWhitespace);

            // A document without a root gives an empty list, so zero, two or more file elements
            // all end in the exception.
            var files = _document.Root?.Elements(Xliff + XliffConstants.ELEM_FILE).ToList() ?? new List<XElement>();
            if (files.Count != 1)
            {
                throw new FileTypeSupportException(StringResources.MultipleFileElement);
            }

            var file = files[0];
            // A language is only set when the attribute is present and supported; otherwise the
            // existing value stays.
            ReadLanguage(file, XliffConstants.ATTR_SOURCE_LANGUAGE, language => conversionProperties.SourceLanguage = language);
            ReadLanguage(file, XliffConstants.ATTR_TARGET_LANGUAGE, language => conversionProperties.TargetLanguage = language);
            ReadServerProperties(file, conversionProperties);

            var dependencyFile = PropertiesFactory.CreateDependencyFileProperties(conversionProperties.InputFilePath);
            dependencyFile.Id = XliffConstants.DEPENDENCY_ID;
            // When no original path is known, the input file stands in as its own original.
            dependencyFile.OriginalFilePath = conversionProperties.OriginalFilePath ?? conversionProperties.InputFilePath;
            dependencyFile.OriginalLastChangeDate = File.GetLastWriteTimeUtc(conversionProperties.InputFilePath);
            dependencyFile.ExpectedUsage = DependencyFileUsage.Generation;
            conversionProperties.DependencyFiles.Add(dependencyFile);

            // Output is initialised with the document properties before it receives the file
            // properties.
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(properties);
        }

        public void StartOfInput()
        {
        }

        /// <summary>
        /// Reads the whole body in one call.
        /// </summary>
        public override bool ParseNext()
        {
            // Progress is reported only at 0 and at 100, since the whole body is read in this one
            // call.
            OnProgress(0);
            // The file element is certain to exist after SetFileProperties, and a missing body
            // leaves the loop below with nothing to read.
            var body = _document.Root.Element(Xliff + XliffConstants.ELEM_FILE).Element(Xliff + XliffConstants.ELEM_BODY);
            var units = new List<TransUnit>();
            var pendingMarkups = new List<MarkupSeg>();
            foreach (var element in body?.Elements() ?? Enumerable.Empty<XElement>())
            {
                // Child elements that are neither markup segments nor trans-units are skipped.
                if (element.Name == Ws + "markup-seg")
                {
                    pendingMarkups.Add(new MarkupSeg
                    {
                        Id = (string)element.Attribute(XliffConstants.ATTR_SEQUENCE) ?? string.Empty,
                        MarkupText = element.Value
                    });
                }
                else if (element.Name == Xliff + XliffConstants.ELEM_TRANS_UNIT)
                {
                    var unit = ReadTransUnit(element);
                    // The markup before a unit leads it, and so starts its paragraph.
                    unit.LeadingMarkups.AddRange(pendingMarkups);
                    pendingMarkups.Clear();
                    units.Add(unit);
                }
            }
            // Markup after the last unit trails that unit; with no units at all, the markup is
            // emitted at once as structure units.
            if (units.Count > 0)
            {
                units[units.Count - 1].TrailingMarkups.AddRange(pendingMarkups);
            }
            else
            {
                OutputMarkups(pendingMarkups);
            }

            // A null paragraphUnit means no paragraph is open. For example, if unit 1 joins unit 2
            // but unit 2 does not join unit 3, then unit 1 opens a paragraph and emits its leading
            // markup, unit 2 is added to it, and the paragraph is output after unit 2. Unit 3 then
            // opens a new one.
            IParagraphUnit paragraphUnit = null;
            for (var i = 0; i < units.Count; i++)
            {
                var unit = units[i];
                if (paragraphUnit == null)
                {
                    OutputMarkups(unit.LeadingMarkups);
                    paragraphUnit = CreateParagraphUnit(unit);
                }
                AddSegmentPair(paragraphUnit, unit);

                // The last unit never joins a following unit, so it always closes the open
                // paragraph.
                if (i + 1 < units.Count && unit.isInSameParagraph(units[i + 1], _lockType))
                {
                    continue;
                }
                Output.ProcessParagraphUnit(paragraphUnit);
                paragraphUnit = null;
                OutputMarkups(unit.TrailingMarkups);
            }
            OnProgress(100);
            // Returning false tells the caller there is nothing more to parse.
            return false;
        }

        public void EndOfInput()
        {
            // The file is completed before the whole output is.
            Output.FileComplete();
            Output.Complete();
        }

        private TransUnit ReadTransUnit(XElement element)
        {
            var metadata = element.Element(Ws + XliffConstants.ELEM_SEGMENT_METADATA_NO_NS);
            var status = metadata?.Element(Ws + XliffConstants.ELEM_STATUS_NO_NS);
            // Looks on the status element first and then on segment-metadata itself, and gives
            // null when neither holds the attribute.
            Func<string, string> attribute = name => (string)status?.Attribute(name) ?? (string)metadata?.Attribute(name);
            var rawId = (string)element.Attribute(XliffConstants.ATTR_ID) ?? string.Empty;
            var unit = new TransUnit
            {
                Id = rawId,
                SegDocId = attribute(XliffConstants.ATTR_SEG_DOC_ID),
                Datatype = (string)element.Attribute(XliffConstants.ATTR_DATA_TYPE),
                TranslateNo = (string)element.Attribute(XliffConstants.ATTR_TRANSLATE) == XliffConstants.VALUE_NO,
                TmScore = ParseFloat(attribute(XliffConstants.ATTR_TM_SCORE)),
                TranslationType = attribute(XliffConstants.ATTR_TRANSLATION_TYPE),
                TranslationStatus = attribute(XliffConstants.ATTR_TRANSLATION_STATUS),
                GuaranteedMatch = attribute(XliffConstants.ATTR_TRANSLATION_TYPE) == XliffConstants.VALUE_GUARANTEED,
                WordCount = (int)ParseFloat(attribute(XliffConstants.ATTR_WORD_COUNT)),
                MaxTargetLength = (int)ParseFloat(attribute(XliffConstants.ATTR_SEGMENT_LENGTH)),
                Locked = attribute(XliffConstants.ATTR_LOCK_STATUS) == XliffConstants.VALUE_LOCKED,
                BoundarySegment = element.Descendants(Ws + XliffConstants.ELEM_BOUNDARY_SEG_NO_NS).Any(),
                Note = element.Elements(Xliff + XliffConstants.ELEM_NOTE).Select(note => note.Value).FirstOrDefault()
            };
            // A missing source or target element adds no content, which leaves that side empty.
            ReadContent(element.Element(Xliff + XliffConstants.ELEM_SOURCE), unit.AddToSource);
            ReadContent(element.Element(Xliff + XliffConstants.ELEM_TARGET), unit.AddToTarget);
            return unit;
        }

        /// <summary>
        /// Text as strings, each inline element (the server writes ph elements) as a <see cref="Tag"/>.
        /// </summary>
        private static void ReadContent(XElement content, Action<object> add)
        {
            foreach (var node in content?.Nodes() ?? Enumerable.Empty<XNode>())
            {
                if (node is XText text)
                {
                    add(text.Value);
                }
                else if (node is XElement inline)
                {
                    // For example, an inline element serialised with the XLIFF namespace
                    // declaration on it keeps only its own name and attributes in OrgTag, so it
                    // can be written back as found.
                    add(new Tag
                    {
                        Id = (string)inline.Attribute(XliffConstants.ATTR_ID) ?? string.Empty,
                        // The element as written in the file, without the declarations of the file's own namespaces.
                        OrgTag = inline.ToString(SaveOptions.DisableFormatting)
                            .Replace(" xmlns=\"" + XliffConstants.URN_XLIFF + "\"", string.Empty)
                            .Replace(" xmlns:" + XliffConstants.WS_NS_PREFIX + "=\"" + XliffConstants.URN_WS + "\"", string.Empty),
                        Text = inline.Value
                    });
                }
            }
        }

        private IParagraphUnit CreateParagraphUnit(TransUnit unit)
        {
            // The paragraph itself stays unlocked; locking is applied per segment in
            // AddSegmentPair.
            var paragraphUnit = ItemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            var context = PropertiesFactory.CreateContextInfo(XliffConstants.WORLD_SERVER);
            context.DisplayName = XliffConstants.WORLD_SERVER;
            // Only the unit that opens the paragraph sets its context, so the limit and datatype
            // come from that first unit alone. The limit is stored in invariant format, and that
            // is where the verifier reads it back.
            if (unit.MaxTargetLength > 0)
            {
                context.SetMetaData(XliffConstants.ATTR_SEGMENT_LENGTH, unit.MaxTargetLength.ToString(CultureInfo.InvariantCulture));
            }
            if (!string.IsNullOrEmpty(unit.Datatype))
            {
                context.SetMetaData(XliffConstants.ATTR_DATA_TYPE, unit.Datatype);
            }
            paragraphUnit.Properties.Contexts = PropertiesFactory.CreateContextProperties();
            paragraphUnit.Properties.Contexts.Contexts.Add(context);
            return paragraphUnit;
        }

        private void AddSegmentPair(IParagraphUnit paragraphUnit, TransUnit unit)
        {
            var properties = ItemFactory.CreateSegmentPairProperties();
            properties.Id = new SegmentId(unit.Id);
            // A unit marked translate="no" is locked in the same way as one the server has locked.
            properties.IsLocked = unit.Locked || unit.TranslateNo;
            var source = ItemFactory.CreateSegment(properties);
            // Source and target share one properties object, so the confirmation level and origin
            // set below apply to both.
            var target = ItemFactory.CreateSegment(properties);
            AddContent(source, unit.Source);
            AddContent(target, unit.Target);
            // An empty target keeps the default confirmation level and gets no translation origin.
            if (target.Count > 0)
            {
                properties.ConfirmationLevel = unit.ws2RivelinStatus();
                var origin = ItemFactory.CreateTranslationOrigin();
                origin.OriginType = unit.ws2RivelinTranslationType();
                // The score is rounded and clamped to 0–100: 87.6 gives 88, 120 gives 100 and -5
                // gives 0.
                origin.MatchPercent = (byte)Math.Max(0, Math.Min(100, (int)Math.Round(unit.TmScore)));
                origin.OriginSystem = XliffConstants.WS_TM;
                properties.TranslationOrigin = origin;
            }
            paragraphUnit.Source.Add(source);
            paragraphUnit.Target.Add(target);

            if (!string.IsNullOrEmpty(unit.Note))
            {
                // Notes from every unit in the paragraph accumulate in one comment collection,
                // each with low severity.
                var comments = paragraphUnit.Properties.Comments ?? PropertiesFactory.CreateCommentProperties();
                comments.Add(PropertiesFactory.CreateComment(unit.Note, XliffConstants.WORLD_SERVER, Severity.Low));
                paragraphUnit.Properties.Comments = comments;
            }
        }

        private void AddContent(ISegment segment, IEnumerable<object> content)
        {
            foreach (var item in content)
            {
                if (item is Tag tag)
                {
                    var properties = PropertiesFactory.CreatePlaceholderTagProperties(tag.OrgTag);
                    properties.TagId = new TagId(tag.Id);
                    // A ph element with no text shows as "ph" plus its id, so id "3" displays as
                    // "ph3".
                    properties.DisplayText = string.IsNullOrEmpty(tag.Text) ? "ph" + tag.Id : tag.Text;
                    segment.Add(ItemFactory.CreatePlaceholderTag(properties));
                }
                else
                {
                    // ReadContent adds only strings and Tags, so anything that is not a Tag here
                    // is text.
                    segment.Add(ItemFactory.CreateText(PropertiesFactory.CreateTextProperties((string)item)));
                }
            }
        }

        /// <summary>
        /// Each markup segment is a structure paragraph unit: the server keeps it, nobody translates it.
        /// </summary>
        private void OutputMarkups(IEnumerable<MarkupSeg> markups)
        {
            foreach (var markup in markups)
            {
                // The markup text serves both as the tag's content and as what the editor shows.
                var paragraphUnit = ItemFactory.CreateParagraphUnit(LockTypeFlags.Structure);
                var properties = PropertiesFactory.CreatePlaceholderTagProperties(markup.MarkupText);
                properties.DisplayText = markup.MarkupText;
                paragraphUnit.Source.Add(ItemFactory.CreatePlaceholderTag(properties));
                Output.ProcessParagraphUnit(paragraphUnit);
            }
        }

        private void ReadServerProperties(XElement file, IPersistentFileConversionProperties properties)
        {
            var header = file.Element(Xliff + XliffConstants.ELEM_HEADER);
            // Strips the prefix and the colon from the constant before looking it up in the server
            // namespace. For example, with prefix "p" the name "p:local" searches for local, and
            // the first match at any depth is returned trimmed.
            Func<string, string> value = name => header?.Descendants(Ws + name.Substring(XliffConstants.WS_NS_PREFIX.Length + 1)).Select(e => e.Value.Trim()).FirstOrDefault();

            // The lock type is always stored and defaults to none, while the other keys below are
            // stored only when present.
            _lockType = value(XliffConstants.ELEM_STEP_LOCK) ?? XliffConstants.VALUE_STEPLOCK_NONE;
            properties.SetMetaData(XliffConstants.KEY_LOCK_TYPE, _lockType);
            SetMetaData(properties, XliffConstants.KEY_SPLIT_MERGE, value(XliffConstants.ELEM_SPLIT_MERGE));
            SetMetaData(properties, XliffConstants.KEY_COMMENT_ON_LOCK, value(XliffConstants.ELEM_COMMENT_ON_LOCK));
            // The total word count comes from the total attribute of the header's count element.
            SetMetaData(properties, XliffConstants.KEY_TOTAL_WORD_COUNT, (string)header?.Element(Ws + XliffConstants.ELEM_COUNT)?.Attribute("total"));
            var assetData = header?.Element(Ws + "asset-data");
            SetMetaData(properties, XliffConstants.KEY_AIS_SRC_PATH, (string)assetData?.Attribute(XliffConstants.ATTR_AIS_SRC_PATH));
            SetMetaData(properties, XliffConstants.KEY_AIS_TRG_PATH, (string)assetData?.Attribute(XliffConstants.ATTR_AIS_TRG_PATH));
            SetMetaData(properties, XliffConstants.KEY_DOC_DATA_TYPE, (string)file.Attribute(XliffConstants.ATTR_DATA_TYPE));
        }

        private static void SetMetaData(IPersistentFileConversionProperties properties, string key, string value)
        {
            if (value != null)
            {
                properties.SetMetaData(key, value);
            }
        }

        private static void ReadLanguage(XElement file, string attribute, Action<Language> set)
        {
            var code = (string)file.Attribute(attribute);
            if (string.IsNullOrEmpty(code))
            {
                return;
            }
            // Underscores become hyphens, so "de_DE" is read as "de-DE".
            var language = new Language(code.Replace('_', '-'));
            if (language.IsSupported)
            {
                set(language);
            }
        }

        private static float ParseFloat(string value)
        {
            float parsed;
            // Invariant culture makes "0.5" parse under any UI culture; null or malformed text
            // gives 0.
            return float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed) ? parsed : 0;
        }
    }
}
