using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// The native side of an extractor: a native parser with the processors its content passes through.
    /// </summary>
    public interface INativeExtractor
    {
        INativeFileParser Parser { get; set; }

        void AddProcessor(INativeExtractionContentProcessor processor);

        void InsertProcessor(int index, INativeExtractionContentProcessor processor);

        void RemoveProcessor(INativeExtractionContentProcessor processor);
    }
}
