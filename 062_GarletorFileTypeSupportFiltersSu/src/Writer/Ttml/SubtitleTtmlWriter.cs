/*
 * Rebuilds a TTML file by streaming the source XML through to the output and replacing only the
 * content of each p element with translated paragraphs. An XmlReader on the source and an
 * XmlWriter on the stream are shared with XmlWriterService, so every method moves one cursor that
 * all of them depend on. The constructor copies everything before the first p. Each Write copies
 * up to the next p, rewrites its start tag and records its source nodes. The paragraph visitor
 * then writes the translated content. CopyElementsAfterParagraphs copies the rest and ends the
 * document. Begin and end attributes are converted back into the time format used in the source.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Subtitles.Common.Ttml;
using Garletor.FileTypeSupport.Filters.Subtitles.Writer.Preview;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Writer.Ttml
{
    #region Using Directives

    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Garletor.FileTypeSupport.Framework.NativeApi;
    using Settings;

    #endregion

    public class SubtitleTtmlWriter
    {
        private readonly TtmlParagraphVisitor _ttmlParagraphVisitor;
        private readonly TtmlTimeStampsUtils _ttmlTimeStamps;
        private readonly XmlReader _xmlReader;
        private StreamWriter _streamWriter;
        private readonly XmlWriterService _xmlWriterService;
        /// <summary>
        /// Holds every node read inside the current p, so the paragraph visitor can replay
        /// unsupported elements. The visitor clears it after each paragraph.
        /// </summary>
        private readonly ParagraphTagContext _paragraphTagContext;

        protected SubtitlesWriterSettings SubtitlesWriterSettings;
        private readonly Func<string, string> _getTargetValueForXmlLanguage;

        /// <summary>
        /// Fallbacks used by SetUp when the root element lacks the matching attribute.
        /// </summary>
        private const int DefaultFrameRate = 30;
        private const int DefaultSubFrameRate = 1;
        private const int DefaultFrameMultiplier = 1;

        public SubtitleTtmlWriter(string sourceFilePath, StreamWriter streamWriter, SubtitlesWriterSettings subtitlesWriterSettings, Func<string, string> getTargetValueForXmlLanguage)
        {
            SubtitlesWriterSettings = subtitlesWriterSettings;
            _getTargetValueForXmlLanguage = getTargetValueForXmlLanguage;
            _paragraphTagContext = new ParagraphTagContext();

            _xmlReader = XmlReader.Create(sourceFilePath, new XmlReaderSettings());
            _streamWriter = streamWriter;

            _xmlWriterService = new XmlWriterService(_xmlReader, XmlWriter.Create(streamWriter), getTargetValueForXmlLanguage);
            _ttmlTimeStamps = new TtmlTimeStampsUtils();
            _ttmlParagraphVisitor = new TtmlParagraphVisitor(_xmlWriterService, _paragraphTagContext, getTargetValueForXmlLanguage);
            // Must run before SetUp, because copying the root tt element is what fills
            // RootNodeAttributes. It also leaves the reader on the first p.
            CopyElementsUntilParagraphNode();

            SetUp();
        }

        private void SetUp()
        {
            Dictionary<string, string> rootNodeAttributes = _xmlWriterService.RootNodeAttributes;
            // With no root attributes collected, Setup is not called on the time stamp helper.
            if (rootNodeAttributes.Count == 0)
            {
                return;
            }

            int tick;
            int subFrameRate = rootNodeAttributes.ContainsKey("ttp:subFrameRate") ? int.Parse(rootNodeAttributes["ttp:subFrameRate"], CultureInfo.InvariantCulture) : DefaultSubFrameRate;
            int frameRate = rootNodeAttributes.ContainsKey("ttp:frameRate") ? int.Parse(rootNodeAttributes["ttp:frameRate"], CultureInfo.InvariantCulture) : DefaultFrameRate;
            int frameMultiplier = rootNodeAttributes.ContainsKey("ttp:frameRateMultiplier") ? int.Parse(rootNodeAttributes["ttp:frameRateMultiplier"], CultureInfo.InvariantCulture) : DefaultFrameMultiplier;
            if (rootNodeAttributes.ContainsKey("ttp:tickRate"))
            {
                tick = int.Parse(rootNodeAttributes["ttp:tickRate"], CultureInfo.InvariantCulture);
            }
            else
            {
                // Without a tick rate, the tick is the frame rate times the sub-frame rate, so 25
                // and 2 give 50. With no frame rate either, the tick is 1. A non-integer value
                // makes int.Parse throw.
                tick = rootNodeAttributes.ContainsKey("ttp:frameRate") ? frameRate * subFrameRate : DefaultSubFrameRate;
            }

            _ttmlTimeStamps.Setup(subFrameRate, frameRate, frameMultiplier, tick);
        }

        public void Write(IParagraph paragraph, IContextInfo contextInfo, int lineWrappingLength)
        {
            // The steps run in a fixed order. Copy up to the p start, write p with updated
            // attributes, then record its source content, which leaves the reader past its end.
            // Then write the translated content and close p.
            CopyElementsUntilParagraphNode();
            WriteUpdatedParagraphStartElement(contextInfo);
            StoreCurrentParagraphTags();
            _ttmlParagraphVisitor.VisitParagraph(paragraph, lineWrappingLength);
            _ttmlParagraphVisitor.Clear();
            _xmlWriterService.WriteEndElement();
        }
        
        public void CopyElementsUntilParagraphNode()
        {
            // This stops at both the start and end tag of a p. It relies on Write having already
            // consumed the closing tag, so that the next stop is a start tag. A document with no
            // further p would read to the end, where LocalName is empty, and never exit.
            while (_xmlReader.LocalName != "p")
            {
                _xmlWriterService.WriteNodeByType();
                _xmlReader.Read();
            }
        }

        private void WriteUpdatedParagraphStartElement(IMetaDataContainer contextInfo)
        {
            // Rewrites the p start tag from the reader's current element and changes only the
            // begin, end and xml:lang values.
            _xmlWriterService.WriteStartElement(_xmlReader.LocalName, _xmlReader.NamespaceURI);

            while (_xmlReader.MoveToNextAttribute())
            {
                string attributeValueToWrite;

                switch (_xmlReader.Name)
                {
                    case "begin":
                        // Time attributes are written inside the helper, so continue skips the
                        // shared write below.
                        WriteNewValueForTimeAttribute(contextInfo, "timeStampOriginalStart", "timeStampStart");
                        continue;
                    case "end":
                        WriteNewValueForTimeAttribute(contextInfo, "timeStampOriginalEnd", "timeStampEnd");
                        continue;
                    case "xml:lang":
                        attributeValueToWrite = _getTargetValueForXmlLanguage.Invoke(_xmlReader.Value);
                        break;
                    default:
                        attributeValueToWrite = _xmlReader.Value;
                        break;
                }

                _xmlWriterService.WriteAttributeString(_xmlReader.Prefix, _xmlReader.LocalName, _xmlReader.NamespaceURI, attributeValueToWrite);
            }

            // Returns from the attribute axis before Read, so that the reader moves to the first
            // child of p and not past it. An empty p has neither, and the reader stays on it.
            _xmlReader.MoveToElement();
            if (!_xmlReader.IsEmptyElement)
            {
                _xmlReader.Read();
            }
        }

        private void StoreCurrentParagraphTags()
        {
            // Readers from XmlReader.Create expose line information. The line and position let
            // each recorded node be matched to a placeholder's StartsAt metadata.
            var xmlLineInfo = (IXmlLineInfo)_xmlReader;
            // Records each node from the first child up to the closing p. The final Read steps
            // past the closing tag, so the next copy starts after it.
            while (!IsEndParagraphElement())
            {
                var currentTag = new UnsupportedTagData
                {
                    TagLocation = new UnsupportedTagLocation(xmlLineInfo.LineNumber, xmlLineInfo.LinePosition),
                    TagLocalName = _xmlReader.LocalName,
                    TagNamespace = _xmlReader.NamespaceURI,
                    TagValue = _xmlReader.Value,
                    TagDepth = _xmlReader.Depth,
                    TagType = _xmlReader.NodeType,
                    IsEmptyElement = _xmlReader.IsEmptyElement,
                    ListOfAttributes = new List<AttributeModel>()
                };
                AddAttributesToCurrentTag(currentTag);
                _paragraphTagContext.ListOfTagsInSource.Add(currentTag);
                _xmlReader.Read();
            }
            _xmlReader.Read();
        }

        private void AddAttributesToCurrentTag(UnsupportedTagData currentTag)
        {
            while (_xmlReader.MoveToNextAttribute())
            {
                currentTag.ListOfAttributes.Add(new AttributeModel
                {
                    LocalName = _xmlReader.LocalName,
                    Prefix = _xmlReader.Prefix,
                    Value = _xmlReader.Value,
                    NamespaceUri = _xmlReader.NamespaceURI
                });
            }

            // Returns from the attribute axis so that the Read that follows moves to the next
            // node.
            _xmlReader.MoveToElement();
        }

        private bool IsEndParagraphElement()
        {
            // An empty p is its own end.
            return _xmlReader.LocalName == "p" && (_xmlReader.NodeType == XmlNodeType.EndElement || _xmlReader.IsEmptyElement);
        }
        
        public void CopyElementsAfterParagraphs()
        {
            // The do-while writes the node the reader is already on, the first one after the last
            // p, before reading on. WriteEndDocument also closes the XmlWriter.
            do
            {
                _xmlWriterService.WriteNodeByType();
            } while (_xmlReader.Read());

            _xmlWriterService.WriteEndDocument();
        }

        #region TimeStamps

        private void WriteNewValueForTimeAttribute(IMetaDataContainer contextInfo, string timeStampOriginalMetadataKey, string timeStampMetadataKey)
        {
            var attributeValueToWrite = _xmlReader.Value;
            // The source value is kept unless the context has the original time stamp key. In that
            // case the new time is read from the other key and converted into the source
            // attribute's format.
            if (contextInfo.MetaDataContainsKey(timeStampOriginalMetadataKey))
            {
                var newTimeStamp = contextInfo.GetMetaData(timeStampMetadataKey);
                attributeValueToWrite = GetConvertedAttributeValue(_xmlReader.Value, newTimeStamp);
            }
            _xmlWriterService.WriteAttributeString(_xmlReader.Prefix, _xmlReader.LocalName, _xmlReader.NamespaceURI, attributeValueToWrite);
        }

        public string GetConvertedAttributeValue(string oldTimeStamp, string newTimeStamp)
        {
            // The new time stamp is split on colons and dots into hours, minutes, seconds and
            // milliseconds. The clock and offset cases need all four parts.
            var times = newTimeStamp.Split(new[] {':', '.'});
            Match wallclockMatch = TtmlTimeStampsUtils.WallclockTimeStampRegex.Match(oldTimeStamp);
            if(wallclockMatch.Success)
            {
                var dateMetadata = wallclockMatch.Groups["date"].Value;
                // A wallclock value keeps its date part, if it has one, in front of the new time.
                return dateMetadata == string.Empty ? $"wallclock({newTimeStamp})" : $"wallclock({dateMetadata}T{newTimeStamp})";
            }
            Match clockMatch = TtmlTimeStampsUtils.ClockTimeStampRegex.Match(oldTimeStamp);
            if (clockMatch.Success)
            {
                // Only the milliseconds are converted. At frame rate 30, multiplier 1 and
                // sub-frame rate 1, a new 00:00:05.500 gives 15 frames, so the result is
                // 00:00:05:15.0. A source clock value without frames takes the new time unchanged.
                string subFrame = SecondsToFramesAndSubFrames(double.Parse(times[3], CultureInfo.InvariantCulture) / 1000);
                return clockMatch.Groups["frames"].Value == string.Empty ? newTimeStamp : $"{times[0]}:{times[1]}:{times[2]}:{subFrame}";
            }

            Match offsetMatch = TtmlTimeStampsUtils.OffsetTimeStampRegex.Match(oldTimeStamp);
            if (offsetMatch.Success)
            {
                var metric = offsetMatch.Groups["metric"].Value;
                // For example, 00:01:02.500 gives 62.5 seconds. With the "ms" metric and an
                // operand of 0.001 this would give "62500ms".
                var seconds = int.Parse(times[0], CultureInfo.InvariantCulture) * 3600 + int.Parse(times[1], CultureInfo.InvariantCulture) * 60 + int.Parse(times[2], CultureInfo.InvariantCulture) +
                                  int.Parse(times[3], CultureInfo.InvariantCulture) / 1000.0;

                // A metric that has an operand is divided by it and rounded to two places. Any
                // other metric is written as frames and sub-frames.
                return !_ttmlTimeStamps.MultiplyOperand.ContainsKey(metric) ? SecondsToFramesAndSubFrames(seconds) : $"{Math.Round(seconds / _ttmlTimeStamps.MultiplyOperand[metric], 2).ToString(CultureInfo.InvariantCulture)}{metric}";
            }
            // A value in none of the three forms is written back unchanged.
            return oldTimeStamp;
        }

        private string SecondsToFramesAndSubFrames(double seconds)
        {
            // For example, 1.25 seconds at 30 frames per second and multiplier 1 is 37.5 frames,
            // giving frame 37. The remainder 0.5 times a sub-frame rate of 2 gives sub-frame 1, so
            // the result is 37.1.
            var totalFrames = seconds * _ttmlTimeStamps.FrameRate / _ttmlTimeStamps.FrameMultiplier;
            var frame = (int)Math.Truncate(totalFrames);
            var subFrame = Math.Truncate(Math.Round((totalFrames - frame) * _ttmlTimeStamps.SubFrameRate, 2));
            return $"{frame}.{subFrame}";
        }
        
        #endregion TimeStamps

        /// <summary>
        /// Flushes before disposing. The null checks make a repeated call do nothing.
        /// </summary>
        public void DisposeStreamWriter()
        {
            _streamWriter?.Flush();
            _streamWriter?.Dispose();
            _streamWriter = null;
        }
    }
}
