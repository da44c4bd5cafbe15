/*
 * Turns one Tu element at a time into a source and target segment and hands the pair to the output
 * container. Process walks the Tu's children and tracks which Tuv it is in: the first is the
 * source, any later one the target. It sends each child to ProcessTuvNode, which handles text
 * itself, builds internal ut tags in ProcessInternalUt, and passes df and other nodes on to
 * separate element and processor objects. For each side, a stack of open containers decides where
 * the next item goes, so start and end ut tags can become a tag pair around what lies between
 * them. Origin and confirmation come from the Tu's attributes, but only when the target ends up
 * with content.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Ttx.Entities;
using Garletor.FileTypeSupport.Filters.Ttx.Parser.TuProcessor;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Parser
{
    /// <summary>
    /// Reads a Tu node into a segment pair: its first Tuv is the source segment, its second the
    /// target; the Tu's Origin and MatchPercent give the translation origin and how far the
    /// translation is confirmed.
    /// </summary>
    public class TuNodeProcessor : AbstractNodeProcessor
    {
        /// <summary>
        /// The bottom of each stack is the segment, and each open tag pair sits above it; new
        /// content always goes into the top container, so nesting follows the order of start and
        /// end tags.
        /// </summary>
        private readonly Stack<ICollection<IAbstractMarkupData>> _sourceContainers = new Stack<ICollection<IAbstractMarkupData>>();
        private readonly Stack<ICollection<IAbstractMarkupData>> _targetContainers = new Stack<ICollection<IAbstractMarkupData>>();
        /// <summary>
        /// The counter belongs to the instance, and the file parser reuses one instance for the
        /// whole document, so Tus get ids 1, 2, 3 in document order.
        /// </summary>
        private long _lastSegmentId;
        /// <summary>
        /// True only between a Tuv start tag and its end tag; text outside a Tuv is not added as
        /// segment text.
        /// </summary>
        private bool _isInTuv;

        public static bool CanProcess(XmlReader reader)
        {
            // The name match is exact and case-sensitive, so "tu" or a prefixed name is not taken.
            return reader.NodeType == XmlNodeType.Element && reader.Name.Equals("Tu");
        }

        /// <summary>
        /// Set at the start of Process and kept until the next Tu.
        /// </summary>
        public SegmentId CurrentSegmentId { get; private set; }

        /// <summary>
        /// Leaves the reader on the Tu's end tag; returns the length of the source text.
        /// </summary>
        public override int Process(XmlReader reader)
        {
            IsNextNodeRead = false;
            // Pre-increment, so the first Tu gets id 1 rather than 0.
            CurrentSegmentId = new SegmentId(++_lastSegmentId);

            var properties = DocumentItemFactory.CreateSegmentPairProperties();
            properties.Id = CurrentSegmentId;
            var matchPercent = GetMatchPercent(reader.GetAttribute("MatchPercent"));
            var origin = GetOriginType(reader.GetAttribute("Origin"), matchPercent);
            var source = DocumentItemFactory.CreateSegment(properties);
            var target = DocumentItemFactory.CreateSegment(properties);
            // The stacks are cleared first because the instance is reused, and a pair opened by a
            // start ut with no end would otherwise still be on top for the next Tu.
            _sourceContainers.Clear();
            _sourceContainers.Push(source);
            _targetContainers.Clear();
            _targetContainers.Push(target);

            var sourceLength = 0;
            var tuvCount = 0;
            var isTarget = false;
            // An empty <Tu/> is not read into; it is still written out, as an empty pair.
            if (!reader.IsEmptyElement)
            {
                reader.Read();
                // Reaching EOF also stops the loop, so a document that ends inside a Tu does not
                // loop forever.
                while (!reader.EOF && !(reader.NodeType == XmlNodeType.EndElement && reader.Name == "Tu"))
                {
                    if (reader.Name == "Tuv")
                    {
                        _isInTuv = reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement;
                        // An end tag leaves isTarget unchanged. For example, the first Tuv start
                        // gives 0 > 0, which is false, so it is the source; the second gives 1 >
                        // 0, which is true. A third Tuv would also go to the target.
                        isTarget = reader.NodeType == XmlNodeType.Element ? tuvCount++ > 0 : isTarget;
                        reader.Read();
                        continue;
                    }
                    // The loop does not read here, so ProcessTuvNode is what moves the reader
                    // forward.
                    var length = ProcessTuvNode(reader, isTarget);
                    if (!isTarget)
                    {
                        sourceLength += length;
                    }
                }
            }

            // A Tu whose second Tuv is empty or missing keeps the default origin and confirmation.
            if (target.Count > 0)
            {
                properties.TranslationOrigin = CreateTranslationOrigin(origin, matchPercent);
                properties.ConfirmationLevel = GetConfirmationLevel(origin);
            }
            Context.OutputContainer.WriteSourceAndTarget(source, target, Context.TtxFormatting.FormattingGroup);
            return sourceLength;
        }

        public void AddPlaceholderToActiveContainer(UtNodeProcessor processor, bool isTarget)
        {
            // Without a UtTag, the placeholder has empty content and no display text.
            var properties = PropertiesFactory.CreatePlaceholderTagProperties(processor.UtTag == null ? string.Empty : processor.UtTag.TagText);
            if (processor.UtTag != null)
            {
                properties.DisplayText = processor.GetDisplayText();
            }
            ActiveContainer(isTarget).Add(DocumentItemFactory.CreatePlaceholderTag(properties));
        }

        private int ProcessTuvNode(XmlReader reader, bool isTarget)
        {
            string nodeText;
            // White space inside a Tuv is segment text too; its length counts toward the source
            // length.
            if (_isInTuv && (TextProcessor.CanProcess(reader) || reader.NodeType == XmlNodeType.Whitespace
                || reader.NodeType == XmlNodeType.SignificantWhitespace))
            {
                var text = (IText)InitializeProcessor(new TextProcessor()).GetNodeData(reader);
                ActiveContainer(isTarget).Add(text);
                Context.OutputContainer.UpdateFormattingForCurrentText(text, Context.TtxFormatting.FormattingGroup);
                // GetNodeData does not move the reader, so the read happens here.
                reader.Read();
                return text.Properties.Text.Length;
            }
            if (UtNodeProcessor.CanProcess(reader))
            {
                if (reader.GetAttribute("Style") == "external")
                {
                    // External ut tags go to a separate element class, which is given this
                    // processor so it can reach the active containers.
                    return CreateElement(new TuNodeElementExternalUt(this), isTarget).Process(reader, out nodeText, ActiveContainer(isTarget));
                }
                return ProcessInternalUt(reader, isTarget);
            }
            if (DfNodeProcessor.CanProcess(reader))
            {
                var processor = InitializeProcessor(new DfNodeProcessor());
                processor.Process(reader);
                // White space the processor read ahead of a ut node is text of the segment.
                if (Context.PeekedWhitespace.Length > 0)
                {
                    ActiveContainer(isTarget).Add(DocumentItemFactory.CreateText(PropertiesFactory.CreateTextProperties(Context.PeekedWhitespace.ToString())));
                    Context.PeekedWhitespace.Clear();
                }
                CreateElement(new TuNodeElementAbstract(), isTarget).AdvanceReader(processor, reader);
                // Tags and formatting add nothing to the returned source length.
                return 0;
            }
            return CreateElement(new TuNodeElementAbstract(), isTarget).Process(reader, out nodeText, ActiveContainer(isTarget));
        }

        /// <summary>
        /// A start and an end ut become a tag pair around what lies between them, unless internal
        /// tags are to be placeholders, or the end has no start in this segment.
        /// </summary>
        private int ProcessInternalUt(XmlReader reader, bool isTarget)
        {
            // GetNodeData must run even when the result becomes a tag pair, because it reads the
            // whole ut node and fills UtTag.
            var processor = (UtNodeProcessor)InitializeProcessor(new UtNodeProcessor());
            var placeholder = processor.GetNodeData(reader);
            var containers = isTarget ? _targetContainers : _sourceContainers;
            var position = processor.UtTag.TagPositionType;

            // An unmatched start keeps its pair open to the end of the Tuv, so the rest of the
            // Tuv's content goes inside it, and the end tag keeps empty content.
            if (!Settings.TreatInternalTagsAsPlaceholders && position == UtTagPositionType.Start)
            {
                var startProperties = PropertiesFactory.CreateStartTagProperties(processor.UtTag.TagText);
                startProperties.DisplayText = processor.GetDisplayText();
                var endProperties = PropertiesFactory.CreateEndTagProperties(string.Empty);
                var tagPair = DocumentItemFactory.CreateTagPair(startProperties, endProperties);
                containers.Peek().Add(tagPair);
                containers.Push(tagPair);
                return 0;
            }
            // The end tag's text is not compared with the start's; any end closes the innermost
            // open pair. An end with no open pair falls through and becomes a placeholder.
            if (!Settings.TreatInternalTagsAsPlaceholders && position == UtTagPositionType.End && containers.Peek() is ITagPair)
            {
                var tagPair = (ITagPair)containers.Pop();
                tagPair.EndTagProperties.TagContent = processor.UtTag.TagText;
                tagPair.EndTagProperties.DisplayText = processor.GetDisplayText();
                return 0;
            }
            containers.Peek().Add(placeholder);
            return 0;
        }

        private ICollection<IAbstractMarkupData> ActiveContainer(bool isTarget)
        {
            return isTarget ? _targetContainers.Peek() : _sourceContainers.Peek();
        }

        private INodeProcessor InitializeProcessor(INodeProcessor processor)
        {
            processor.DocumentItemFactory = DocumentItemFactory;
            processor.PropertiesFactory = PropertiesFactory;
            processor.Settings = Settings;
            processor.Context = Context;
            return processor;
        }

        private ITuNodeElement CreateElement(ITuNodeElement element, bool isTarget)
        {
            element.Context = Context;
            element.IsTarget = isTarget;
            element.Settings = Settings;
            element.DocumentItemFactory = DocumentItemFactory;
            element.PropertiesFactory = PropertiesFactory;
            return element;
        }

        private static TranslationOriginType GetOriginType(string origin, byte matchPercent)
        {
            switch ((origin ?? string.Empty).ToLowerInvariant())
            {
                case "manual":
                    return TranslationOriginType.Manual;
                case "xtranslate":
                    return TranslationOriginType.XTranslate;
                case "mt":
                    return TranslationOriginType.MachineTranslation;
                case "tm":
                    // Only exactly 100 counts as a full match, so "TM" with 99 gives BatchFuzzy.
                    return matchPercent == 100 ? TranslationOriginType.Batch100 : TranslationOriginType.BatchFuzzy;
                default:
                    return TranslationOriginType.Undefined;
            }
        }

        private static byte GetMatchPercent(string matchPercent)
        {
            byte value;
            // For example, "85" gives 85 and "150" gives 100, while "300", "-5", "abc" or a
            // missing attribute fail to parse as a byte and give 0.
            return byte.TryParse(matchPercent, out value) ? Math.Min(value, (byte)100) : (byte)0;
        }

        /// <summary>
        /// A target written by hand, or taken whole from the memory, is translated; a fuzzy or
        /// machine translation is a draft (the output container confirms it where the settings say so).
        /// </summary>
        private ConfirmationLevel GetConfirmationLevel(TranslationOriginType origin)
        {
            switch (origin)
            {
                case TranslationOriginType.Manual:
                case TranslationOriginType.Batch100:
                case TranslationOriginType.XTranslate:
                    return ConfirmationLevel.Translated;
                default:
                    // Undefined, BatchFuzzy and MachineTranslation fall here.
                    return ConfirmationLevel.Draft;
            }
        }

        private ITranslationOrigin CreateTranslationOrigin(TranslationOriginType origin, byte matchPercent)
        {
            if (origin == TranslationOriginType.Undefined)
            {
                // With no recognised Origin, the pair gets no origin at all.
                return null;
            }
            var translationOrigin = DocumentItemFactory.CreateTranslationOrigin();
            // XTranslate is written as "tm". For example, Origin="TM" with MatchPercent="85" gives
            // "tm" with 85, and the pair stays a draft.
            translationOrigin.OriginType = origin == TranslationOriginType.Manual ? "interactive"
                : origin == TranslationOriginType.MachineTranslation ? "mt" : "tm";
            translationOrigin.MatchPercent = origin == TranslationOriginType.Manual || origin == TranslationOriginType.XTranslate ? (byte)100 : matchPercent;
            return translationOrigin;
        }
    }
}
