namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// A handler on the generation side that hands the content on to its output.
    /// </summary>
    public interface INativeGenerationContentProcessor : INativeGenerationContentHandler
    {
        INativeGenerationContentHandler Output { get; set; }
    }
}
