using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// Passes the messages the components of a conversion report about one file on to the converter's message event.
    /// </summary>
    public class ConversionMessageReporter : INativeTextLocationMessageReporter, IBilingualContentMessageReporter
    {
        private readonly MultiFileConverter _converter;
        private readonly string _filePath;

        public ConversionMessageReporter(MultiFileConverter converter, string filePath)
        {
            _converter = converter;
            _filePath = filePath;
        }

        public void ReportMessage(object source, string sourceName, ErrorLevel level, string message, string locationDescription)
        {
            var location = new BilingualMessageLocation { LocationDescription = locationDescription };
            _converter.OnMessage(new MessageEventArgs(_filePath, sourceName, level, message, location, location));
        }

        public void ReportMessage(object source, string origin, ErrorLevel level, string message, NativeTextLocation fromLocation, NativeTextLocation uptoLocation)
        {
            _converter.OnMessage(new MessageEventArgs(_filePath, origin, level, message,
                new BilingualMessageLocation { NativeLocation = fromLocation, LocationDescription = fromLocation?.ToString() },
                new BilingualMessageLocation { NativeLocation = uptoLocation, LocationDescription = uptoLocation?.ToString() }));
        }

        public void ReportMessage(object source, string origin, ErrorLevel level, string message, TextLocation fromLocation, TextLocation uptoLocation)
        {
            _converter.OnMessage(new MessageEventArgs(_filePath, origin, level, message,
                Locate(fromLocation), Locate(uptoLocation)));
        }

        private static BilingualMessageLocation Locate(TextLocation location)
        {
            var paragraphUnit = location?.Location?.ItemAtLocation?.ParentParagraph?.Parent;
            return new BilingualMessageLocation
            {
                ParagraphLocation = location,
                ParagrahUnitId = paragraphUnit?.Properties?.ParagraphUnitId
            };
        }
    }
}
