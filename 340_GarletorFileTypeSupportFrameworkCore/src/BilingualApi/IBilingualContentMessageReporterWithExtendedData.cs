using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// A bilingual message reporter that also takes the data a verifier adds to its message (its message type, a
    /// longer description, the segments' text), which reaches the message's <see cref="MessageEventArgs.ExtendedData"/>.
    /// </summary>
    public interface IBilingualContentMessageReporterWithExtendedData : IBilingualContentMessageReporter
    {
        void ReportMessage(object source, string origin, ErrorLevel level, string message, TextLocation fromLocation, TextLocation uptoLocation, ExtendedMessageEventData extendedData);
    }
}
