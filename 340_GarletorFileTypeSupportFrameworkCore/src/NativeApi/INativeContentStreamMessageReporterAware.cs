namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Given the reporter for messages about the native file.
    /// </summary>
    public interface INativeContentStreamMessageReporterAware
    {
        INativeTextLocationMessageReporter MessageReporter { get; set; }
    }
}
