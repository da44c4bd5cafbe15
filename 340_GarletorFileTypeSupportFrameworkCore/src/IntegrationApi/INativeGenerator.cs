using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// The native side of a generator: the processors content passes through on the way to a native writer.
    /// </summary>
    public interface INativeGenerator
    {
        INativeFileWriter Writer { get; set; }

        void AddProcessor(INativeGenerationContentProcessor processor);

        void InsertProcessor(int index, INativeGenerationContentProcessor processor);

        void RemoveProcessor(INativeGenerationContentProcessor processor);
    }
}
