/*
 * Turns the reporting calls of conversion components into MessageEventArgs for a single file and
 * hands them to one callback, either a converter's OnMessage or any other action. Each overload
 * builds a from location and an upto location. A plain description serves as both, native
 * locations keep their text form as the description, and text locations are resolved into the
 * paragraph unit and segment they fall in.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// Passes the messages the components of a conversion report about one file on to the converter's message event
    /// (or to another receiver of the messages).
    /// </summary>
    public class ConversionMessageReporter : INativeTextLocationMessageReporter, IBilingualContentMessageReporterWithExtendedData
    {
        private readonly Action<MessageEventArgs> _report;
        /// <summary>
        /// Stamped on every message so the receiver knows which file it concerns.
        /// </summary>
        private readonly string _filePath;

        public ConversionMessageReporter(MultiFileConverter converter, string filePath)
            : this(converter.OnMessage, filePath)
        {
        }

        public ConversionMessageReporter(Action<MessageEventArgs> report, string filePath)
        {
            _report = report;
            _filePath = filePath;
        }

        public void ReportMessage(object source, string sourceName, ErrorLevel level, string message, string locationDescription)
        {
            var location = new BilingualMessageLocation { LocationDescription = locationDescription };
            // Only a description is given, so one location object serves as both the start and the
            // end of the message.
            _report(new MessageEventArgs(_filePath, sourceName, level, message, location, location));
        }

        public void ReportMessage(object source, string origin, ErrorLevel level, string message, NativeTextLocation fromLocation, NativeTextLocation uptoLocation)
        {
            _report(new MessageEventArgs(_filePath, origin, level, message,
                new BilingualMessageLocation { NativeLocation = fromLocation, LocationDescription = fromLocation?.ToString() },
                new BilingualMessageLocation { NativeLocation = uptoLocation, LocationDescription = uptoLocation?.ToString() }));
        }

        public void ReportMessage(object source, string origin, ErrorLevel level, string message, TextLocation fromLocation, TextLocation uptoLocation)
        {
            // Forwards to the extended overload with no extended data, so both paths build their
            // messages the same way.
            ReportMessage(source, origin, level, message, fromLocation, uptoLocation, null);
        }

        public void ReportMessage(object source, string origin, ErrorLevel level, string message, TextLocation fromLocation, TextLocation uptoLocation, ExtendedMessageEventData extendedData)
        {
            _report(new MessageEventArgs(_filePath, origin, level, message,
                Locate(fromLocation), Locate(uptoLocation), extendedData));
        }

        /// <summary>
        /// The place of a message about content: the paragraph unit and, where it is in one, the segment.
        /// </summary>
        private static BilingualMessageLocation Locate(TextLocation location)
        {
            var container = location?.Location?.BottomLevel?.Parent;
            ISegment segment = null;
            // Climbs the Parent chain from the container until a segment turns up; the cast ends
            // the walk at anything that is not markup data. For text in a tag pair inside a
            // segment, the first step sees the tag pair and the second finds the segment.
            for (var current = container; current != null && segment == null; current = (current as IAbstractMarkupData)?.Parent)
            {
                segment = current as ISegment;
            }
            // When no segment was found, this falls back first to the paragraph of the item at the
            // location, then to the container itself if it is a paragraph. Content outside any
            // segment therefore still names its unit.
            var paragraphUnit = segment?.ParentParagraphUnit ?? location?.Location?.ItemAtLocation?.ParentParagraph?.Parent ?? (container as IParagraph)?.Parent;
            return new BilingualMessageLocation
            {
                ParagraphLocation = location,
                ParagrahUnitId = paragraphUnit?.Properties?.ParagraphUnitId,
                SegmentId = segment?.Properties?.Id
            };
        }
    }
}
