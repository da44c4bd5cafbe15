/*
 * Forwards messages to the bilingual message reporter. It always names the component given at
 * construction as the message source and turns optional markup items into text locations.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    /// <summary>
    /// Wrapper around the nativ messagereporter, to avoid future changes to the Api
    /// </summary>
    internal class MessageReporterService
    {
        private readonly IBilingualContentMessageReporter _messageReporter;
        private readonly AbstractBilingualFileTypeComponent _bilingualFileTypeComponent;

        public MessageReporterService(IBilingualContentMessageReporter messageReporter, AbstractBilingualFileTypeComponent bilingualFileTypeComponent)
        {
            _messageReporter = messageReporter;
            _bilingualFileTypeComponent = bilingualFileTypeComponent;
        }

        public void ReportMessage(string origin, ErrorLevel severity, string message, IAbstractMarkupData fromLocation = null, IAbstractMarkupData toLocation = null)
        {
            // A missing start or end item becomes a null location, so a message can be reported
            // with no position or with only a start.
            var textLocationFrom = fromLocation != null ? new TextLocation(fromLocation) : null;
            var textLocationTo = toLocation != null ? new TextLocation(toLocation) : null;

            _messageReporter.ReportMessage(_bilingualFileTypeComponent,
                origin,
                severity,message,
                textLocationFrom,
                textLocationTo);
        }
    }
}
