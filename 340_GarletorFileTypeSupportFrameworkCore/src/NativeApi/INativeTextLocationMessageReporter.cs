namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Reports messages about a native file, at a location in it.
    /// </summary>
    public interface INativeTextLocationMessageReporter : IBasicMessageReporter
    {
        void ReportMessage(object source, string origin, ErrorLevel level, string message, NativeTextLocation fromLocation, NativeTextLocation uptoLocation);
    }
}
