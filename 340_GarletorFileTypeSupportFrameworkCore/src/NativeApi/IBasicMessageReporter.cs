namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Reports a message with a description of where it is about.
    /// </summary>
    public interface IBasicMessageReporter
    {
        void ReportMessage(object source, string sourceName, ErrorLevel level, string message, string locationDescription);
    }
}
