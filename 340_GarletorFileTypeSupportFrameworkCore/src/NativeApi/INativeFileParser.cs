namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Reads a native file and hands its content to its output as events.
    /// </summary>
    public interface INativeFileParser : IParser, INativeContentStreamMessageReporterAware
    {
        INativeExtractionContentHandler Output { get; set; }

        IPropertiesFactory PropertiesFactory { get; set; }
    }
}
