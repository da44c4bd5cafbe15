namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Writes native content it receives as events.
    /// </summary>
    public interface INativeFileWriter : INativeGenerationContentHandler, INativeOutputSettingsAware, INativeContentStreamMessageReporterAware, System.IDisposable
    {
    }
}
