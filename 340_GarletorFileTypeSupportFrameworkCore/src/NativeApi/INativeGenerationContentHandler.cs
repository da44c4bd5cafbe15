namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Receives the content a native writer is to write, with the paragraph units and segments marked.
    /// </summary>
    public interface INativeGenerationContentHandler : IAbstractNativeContentHandler
    {
        void ParagraphUnitStart(IParagraphUnitProperties properties);

        void ParagraphUnitEnd();

        void SegmentStart(ISegmentPairProperties properties);

        void SegmentEnd();
    }
}
