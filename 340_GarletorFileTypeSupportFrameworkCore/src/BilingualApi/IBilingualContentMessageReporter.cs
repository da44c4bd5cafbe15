using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Reports messages about bilingual content, at a location in the content.
    /// </summary>
    public interface IBilingualContentMessageReporter : IBasicMessageReporter
    {
        void ReportMessage(object source, string origin, ErrorLevel level, string message, TextLocation fromLocation, TextLocation uptoLocation);
    }
}
