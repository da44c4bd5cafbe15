namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// A handler on the extraction side that hands the content on to its output.
    /// </summary>
    public interface INativeExtractionContentProcessor : INativeExtractionContentHandler
    {
        INativeExtractionContentHandler Output { get; set; }
    }
}
