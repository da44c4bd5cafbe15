namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Receives the content a native parser extracts.
    /// </summary>
    public interface INativeExtractionContentHandler : IAbstractNativeContentHandler
    {
    }
}
